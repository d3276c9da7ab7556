/*
 * Lists clients from the database in a grid, filtered by a saved filter chosen in cboFiltres and a
 * name prefix typed in txtRechClient, or shows all clients, or shows a DataTable handed to the
 * constructor. On Load, InitLoad fills the filter list and the total client count, reads the
 * visible columns from local settings, then fills the grid through InitDgvClients, which builds
 * the SELECT or binds the given table. Double-clicking a row opens that client's sheet, and the
 * context menu deletes the selected rows and reloads the grid. An on-screen keyboard writes into
 * the last entered control and appears only on a touch configuration. The _no_event flag keeps
 * handlers quiet while code changes the combo selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BeltaRo;

namespace ControleSearchClient {
    public partial class FrmListeClients : Form {

        /// <summary>
        /// Set by DisplayClient to the client opened from the grid; stays null until a row is
        /// opened.
        /// </summary>
        public Client MyClient = null;
        private Fenetres _fenetre;
        /// <summary>
        /// Count of clients matching WO.WhereClientExcept, loaded by InitCboFiltres; InitDgvClients
        /// uses it as the base of the percentage it shows.
        /// </summary>
        private int _nb_clients = 0;
        /// <summary>
        /// Column names from settings, filled by InitColones; InitLoad calls InitColones before any
        /// InitDgvClients, which loops over this list.
        /// </summary>
        private List<string> _tabChampsVisibles;
        /// <summary>
        /// While true, cboFiltres_SelectedIndexChanged, txt_Leave and txt_TextChanged return at
        /// once, so code that sets SelectedIndex does not start a second grid load.
        /// </summary>
        private bool _no_event = false;
        /// <summary>
        /// Holds the last Tous argument of InitDgvClients so DeleteSelectedClients reloads in the
        /// same mode.
        /// </summary>
        private bool _list_all_clients = false;
        private FrmWorking _frm_wait;
        /// <summary>
        /// When this is Radical, DisplayClient closes the form once a client with Code other than
        /// -1 has been opened.
        /// </summary>
        private SearchClientFrom _search_from;
        /// <summary>
        /// Optional table given to the constructor; InitLoad binds it instead of running a query.
        /// </summary>
        private DataTable _dtSource;

        /// <summary>
        /// Radical seeds the search box; if it is not empty, InitLoad runs the search on Load.
        /// </summary>
        public FrmListeClients(string Radical, SearchClientFrom SearchFrom, DataTable dtSource = null) {
            InitializeComponent();

            // Docked to fill here; ShowHideClavier undocks and resizes it when the keyboard is
            // shown.
            pnlCont.Dock = System.Windows.Forms.DockStyle.Fill;
            _frm_wait = new FrmWorking(this);
            _search_from = SearchFrom;
            txtRechClient.Text = Radical;
            _dtSource = dtSource;
        }

        /// <summary>
        /// Builds a comma list of id_cli from the selected rows, passes it as a WHERE clause to
        /// ClientCommon.DeleteListeClients, then reloads the grid. Example: ids 12 and 40 give
        /// "12,40," then "12,40" and " WHERE id_cli in (12,40)".
        /// </summary>
        private void DeleteSelectedClients() {
            FrmWorking FrmWait=new FrmWorking(this);
            try {
                if (this.dgvListeClients.DataSource == null || this.dgvListeClients.SelectedRows.Count == 0) return;
                FrmWait.Afficher("Suppression de fiches clients...");
                string liste_id = "";
                foreach(DataGridViewRow row in dgvListeClients.SelectedRows) {
                    liste_id += row.Cells["id_cli"].Value + ",";
                }
                // Guards the trim below, which drops the last character as the trailing comma.
                if (!liste_id.EndsWith(",")) return;

                liste_id = liste_id.Substring(0, liste_id.Length - 1);
                string LstSql = " WHERE id_cli in (" + liste_id + ")";

                // The wait window is hidden before the delete call; the finally block hides it
                // again on every path and swallows any error from that call.
                FrmWait.Cacher();
                ClientCommon.DeleteListeClients(LstSql, false);
                // Rafraichissement de la liste des clients
                InitDgvClients(_list_all_clients);
            } catch (Exception ex) {
                MessageBox.Show("Erreur : " + mySession.Error.GetFullErrorMessage(ex));
            } finally {
                try { FrmWait.Cacher(); } catch { }
            }
        }

        /// <summary>
        /// Reads the comma-separated setting champs_visibles and renames lib_civ, lib_activ and
        /// lib_group to their _cli columns. Example: "nom_cli,lib_civ" gives nom_cli and
        /// civilite_cli. An empty setting yields one empty name. Then sets fonts and colours for
        /// rows, alternate rows and headers.
        /// </summary>
        private void InitColones() {
            try {
                _tabChampsVisibles = new List<string>();
                // Recuperation des colones parametrées pour les controles
                string[] SplitSettings = mySession.Conf.LocalSettings.GetParameter("champs_visibles","").Replace("lib_civ", "civilite_cli").Replace(
                    "lib_activ", "activite_cli").Replace("lib_group", "groupe_cli").Split(',');
                foreach (string set in SplitSettings) {
                    _tabChampsVisibles.Add(set);
                }
                Font font = new Font("Arial", 12, FontStyle.Regular);
                DataGridViewCellStyle AlternateStyle = new DataGridViewCellStyle();
                DataGridViewCellStyle RowStyle = new DataGridViewCellStyle();
                DataGridViewCellStyle HeaderStyle = new DataGridViewCellStyle();
                AlternateStyle.BackColor = Color.LightBlue;
                AlternateStyle.Font = font;
                AlternateStyle.SelectionBackColor = System.Drawing.Color.SteelBlue;
                AlternateStyle.SelectionForeColor = System.Drawing.Color.White;
                dgvListeClients.AlternatingRowsDefaultCellStyle = AlternateStyle;

                RowStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                RowStyle.BackColor = Color.White;
                RowStyle.Font = font;
                RowStyle.ForeColor = System.Drawing.SystemColors.WindowText;
                RowStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                RowStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                RowStyle.WrapMode = DataGridViewTriState.True;
                dgvListeClients.RowsDefaultCellStyle = RowStyle;

                HeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                HeaderStyle.BackColor = System.Drawing.SystemColors.Control;
                HeaderStyle.Font = font;
                HeaderStyle.ForeColor = Color.Yellow;
                HeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                HeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                HeaderStyle.WrapMode = DataGridViewTriState.True;
                dgvListeClients.ColumnHeadersDefaultCellStyle = HeaderStyle;

                // Applies through the row template, so it affects rows the grid creates after
                // this.
                dgvListeClients.RowTemplate.Height = 45;

             } catch (Exception ex) {
                // Erreurs Globales non gérées
                _fenetre.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(ex), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Hides the count and unbinds the grid, repainting before and after.
        /// </summary>
        private void SetListeVide() {
            this.Refresh();
            this.lblNbClients.Visible = false;
            this.dgvListeClients.DataSource = null;
            this.Refresh();
        }

        /// <summary>
        /// Two paths: without dtSource it builds and runs a SELECT from the filter and name box;
        /// with dtSource it binds that table and relabels its headers. Both end by hiding id_cli
        /// and writing the count.
        /// </summary>
        private void InitDgvClients(bool Tous=false, DataTable dtSource=null) {
            try {
                DataTable dtbl = null;
                if (dtSource == null) {
                    dgvListeClients.ContextMenu = null;
                    _list_all_clients = Tous;
                    // No filter, empty name and not all clients: clears the grid and returns
                    // without querying.
                    if (cboFiltres.SelectedIndex == 0 && txtRechClient.Text=="" && !Tous) {
                        this.dgvListeClients.DataSource = null;
                        return;
                    }
                    _frm_wait.Afficher("Veuillez patienter");
                    SetListeVide();
                    _frm_wait.Afficher("Initialisation de la liste");
                    string SQL = "";
                    string strWhere = "";
                    string LstChamps = "";
                    // A chosen filter's stored sql_filtre takes the place of "WHERE " and gets "
                    // AND " appended, so both branches end ready for WhereClientExcept.
                    if (cboFiltres.SelectedIndex > 0) {
                        SQL = "SELECT sql_filtre FROM Filtres WHERE nom_filtre = " + mySession.Cbdd.SqlText(cboFiltres.Text);
                        DataRow dr = mySession.Cbdd.GetDataRow(SQL);
                        // Unknown filter name: returns with the grid already emptied by
                        // SetListeVide; finally hides the wait window.
                        if (dr == null) return;
                        strWhere = dr["sql_filtre"].ToString() + " AND ";
                    } else strWhere = "WHERE ";
                    strWhere += WO.WhereClientExcept();

                    // Each column with a translation becomes "column AS [label]", e.g. nom_cli
                    // labelled Nom gives "nom_cli AS [Nom]". Names whose lookup is null or throws
                    // are skipped. For cp_cli the label "C.P." is written into the shared
                    // tradChampsBDD.
                    foreach (string Colonne in _tabChampsVisibles) {
                        try { if (mySession.Cbdd.tradChampsBDD[Colonne] == null) { continue; } }
                        catch { continue; }
                        if (LstChamps != "") LstChamps += ", ";
                        if (Colonne.ToLower() == "cp_cli") mySession.Cbdd.tradChampsBDD[Colonne] = "C.P.";
                        LstChamps += Colonne + " AS [" + mySession.Cbdd.tradChampsBDD[Colonne] + "]";
                    }

                    // Quotes are stripped and the text uppercased for a prefix match: "dupont"
                    // gives UPPER(nom_cli) LIKE 'DUPONT%'.
                    if(txtRechClient.Text!="") strWhere += " AND UPPER(nom_cli) LIKE '" + mySession.Cbdd.SqlText(txtRechClient.Text).Replace("'", "").ToUpper() + "%'";

                    // id_cli comes first, so it is column 0, which the double-click handler reads.
                    SQL = "SELECT id_cli, " + LstChamps + " FROM Clients " + strWhere;
                    dtbl = mySession.Cbdd.GetDataTable(SQL);

                    // Empty result: the message is shown and the grid stays empty; the count label
                    // stays hidden.
                    if (dtbl == null || dtbl.Rows.Count == 0) {
                        _frm_wait.Cacher();
                        _fenetre.ShowMessage("Aucun client n'a été trouvé pour cette sélection !", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    this.dgvListeClients.DataSource = dtbl;
                } else {
                    dgvListeClients.DataSource = dtSource;
                    dtbl = dtSource;
                    // Headers are set in order on columns 0, 1, 2…; names with a null translation
                    // are skipped without using up a column index.
                    int i = 0;
                    foreach (string Colonne in _tabChampsVisibles) {
                        try { if (mySession.Cbdd.tradChampsBDD[Colonne] == null) { continue; } dgvListeClients.Columns[i++].HeaderText = mySession.Cbdd.tradChampsBDD[Colonne].ToString(); }
                        catch { }
                    }
                }

                // cacher l'identifiant et ajuster les colones 
                foreach (DataGridViewColumn col in this.dgvListeClients.Columns) {
                    // Hides the id column and sizes each column to all its cells.
                    if (col.Name == "id_cli") col.Visible = false;
                    this.dgvListeClients.Columns[col.Index].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }

                lblNbClients.Visible = true;
                lblNbClients.Text = "Clients: " + dtbl.Rows.Count.ToString();
                // Example: 50 rows out of 200 gives "Clients: 50 sur 200 (25.0%)"; when the two
                // counts match, only the count is shown.
                if (dtbl.Rows.Count != _nb_clients) {
                    double pourc = 100d / _nb_clients * dtbl.Rows.Count;
                    lblNbClients.Text += " sur " + _nb_clients.ToString() + " (" + pourc.ToString("0.0") + "%)";
                }

                // The context menu is attached at this point, after the grid has been filled.
                this.dgvListeClients.ContextMenuStrip = ctxLstClients;
                _frm_wait.Cacher();

            } catch (Exception ex) {
                _frm_wait.Cacher(); 
                _fenetre.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(ex), "ERREUR", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } finally {
                _frm_wait.Cacher();
            }
        }

        /// <summary>
        /// Index 0 is always the placeholder "Aucun filtre sélectionné"; saved filters with
        /// sql_request = 0 follow in query order. The selection is reset to 0 under _no_event, then
        /// the total count is reloaded.
        /// </summary>
        private void InitCboFiltres() {
            List <KeyValuePair <string,string>> TabDocClients = new List<KeyValuePair<string,string>>();
            cboFiltres.Items.Clear();
            cboFiltres.Items.Add("Aucun filtre sélectionné");
            DataRowCollection drFiltres = mySession.Cbdd.GetDataRows("SELECT nom_filtre, sql_filtre FROM filtres WHERE sql_request = 0;");
            if (drFiltres != null) {
                foreach (DataRow dr in drFiltres) {
                    cboFiltres.Items.Add(dr["nom_filtre"].ToString());
                }
            }
            this._no_event = true;
            cboFiltres.SelectedIndex = 0;
            this._no_event = false;
            string SQL = "SELECT count(*) FROM CLIENTS WHERE " + WO.WhereClientExcept();
            DataRow dr1 = mySession.Cbdd.GetDataRow(SQL);
            if (dr1 == null) return;
            // If the count query gives no row, the previous _nb_clients value stays.
            _nb_clients = int.Parse(dr1[0].ToString());

        }

        /// <summary>
        /// Order matters: _fenetre must exist before any ShowMessage, and the filters and columns
        /// must be loaded before InitDgvClients. The panel is hidden while this runs.
        /// </summary>
        private void InitLoad() {
            _frm_wait.Afficher("Veuillez patienter");
            pnlCont.Visible = false;
            WindowState = FormWindowState.Maximized;
            this.FormBorderStyle = FormBorderStyle.None;
            _fenetre = new Fenetres(this);
            this.InitCboFiltres();
            this.InitColones();
            this.lblNbClients.Visible = false;
            _frm_wait.Cacher();
            pnlCont.Visible = true;
            // Hidden first so that ShowHideClavier, which toggles, shows it on a touch
            // configuration; otherwise it hides the keyboard button.
            ctlClavier.Visible = false;
            ShowHideClavier();
            // A name in the box runs the query; a passed table is then bound, replacing that
            // result if both are present.
            if(txtRechClient.Text!="") InitDgvClients();
            if (_dtSource != null) {
                InitDgvClients(false, _dtSource);
            }

        }

        private void FrmListeClients_Load(object sender, EventArgs e) {
            this.InitLoad();
        }

        private void btQuit_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Opens the filter editor, then reloads the combo list (back to index 0) and the grid with
        /// _no_event held true. With no name typed, the grid is cleared.
        /// </summary>
        private void btFiltres_Click(object sender, EventArgs e) {
            ControleFiltres.ControleFiltre ctl = new ControleFiltres.ControleFiltre();
            ctl.ShowFiltres();
            this._no_event = true;
            this.InitCboFiltres();
            this.InitDgvClients();
            this._no_event = false;
        }

        private void cboFiltres_SelectedIndexChanged(object sender, EventArgs e) {
            if (_no_event) return;
            this.InitDgvClients();
        }

        /// <summary>
        /// Resets the filter without raising its event, clears the name, then lists every client.
        /// </summary>
        private void btTousLesClients_click(object sender, EventArgs e) {
            this._no_event = true;
            cboFiltres.SelectedIndex = 0;
            this._no_event = false;
            txtRechClient.Text = "";
            InitDgvClients(Tous: true);

        }

        private void btColones_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Loads the client by id and opens its sheet in Saisie mode; in Radical mode a client
        /// whose Code is not -1 closes this form.
        /// </summary>
        private void DisplayClient(int IdCli) {
            MyClient = new Client(IdCli, true);
            new ControleFicheClient.ControleFicheClient().ShowFicheClient(MyClient, ControleFicheClient.FromForm.Saisie);
            if (_search_from == SearchClientFrom.Radical && MyClient.Code != -1) {
                this.Close();
            }
        }

        private void dgvListeClients_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // Header clicks give RowIndex -1 and are ignored.
            if (e.RowIndex < 0) return;
            int IdCli;
            // Takes the id from column 0 of the first selected row, not from e.RowIndex; a value
            // that does not parse opens nothing.
            if (int.TryParse(this.dgvListeClients.SelectedRows[0].Cells[0].Value.ToString(), out IdCli)) this.DisplayClient(IdCli);
        }


        /// <summary>
        /// Saves the window settings through _fenetre, which InitLoad created.
        /// </summary>
        private void FrmListeClients_FormClosing(object sender, FormClosingEventArgs e) {
            _fenetre.SetFormSettings();
        }

        private void tsmDelete_Click(object sender, EventArgs e) {
            DeleteSelectedClients();
        }

        #region *** GESTION DU CLAVIER ***
        /// <summary>
        /// Last control entered through txt_Enter; the keyboard handlers write into it and move
        /// focus from it.
        /// </summary>
        private Control _active_control;
        /// <summary>
        /// The keyboard sends its whole text, which replaces the control's text; the selection
        /// start and length then come from the event, with SelEnd used as the length.
        /// </summary>
        private void controleClavierAlpha1_BoutonKey_Click(object sender, ControleClavierAlphaSpace.ControleClavierAlpha.ControlClavierEventArgs e) {
            try {
                _active_control.Text = e.Text;
            } catch { }
            TextBox txt = (TextBox)_active_control;
            txt.SelectionStart = e.SelStart;
            txt.SelectionLength = e.SelEnd;
            _active_control.Focus();
        }

        private void controleClavierAlpha1_BoutonKey_Move(object sender, ControleClavierAlphaSpace.ControleClavierAlpha.ControlClavierEventArgs e) {

            // Down or Enter moves focus forward, other motions move it back; a radio button is
            // stepped over with a second move, and the caret of a text or combo box goes to the
            // end.
            bool Forward = (e.KeyMotion == ControleClavierAlphaSpace.ControleClavierAlpha.KeyMotion.KeyDown || e.KeyMotion == ControleClavierAlphaSpace.ControleClavierAlpha.KeyMotion.KeyEnter) ? true : false; ;
            SelectNextControl(_active_control, Forward, true, true, true);
            if (_active_control is RadioButton) this.SelectNextControl(_active_control, Forward, true, true, true);
            if (_active_control is TextBox) {
                ((TextBox)_active_control).SelectionStart = ((TextBox)_active_control).Text.Length;
                ((TextBox)_active_control).SelectionLength = 0;
            }
            if (_active_control is ComboBox) {
                ((ComboBox)_active_control).SelectionStart = ((ComboBox)_active_control).Text.Length;
                ((ComboBox)_active_control).SelectionLength = 0;
            }

            // Enter with a non-empty search box also runs the search.
            if (txtRechClient.Text == "") return;
            if (e.KeyMotion == ControleClavierAlphaSpace.ControleClavierAlpha.KeyMotion.KeyEnter) InitDgvClients();

        }

        /// <summary>
        /// Highlights the control, records it as active, copies its text and maximum length into
        /// the keyboard, then turns on letters and turns off the comma, special characters and the
        /// numeric pad.
        /// </summary>
        private void txt_Enter(object sender, EventArgs e) {
            if (!(sender is RadioButton)) mySession.Common.ChangerPourFondActif((Control)sender);
            this._active_control = (Control)sender;
            if (sender is TextBox) {
                TextBox txt = (TextBox)sender;
                ctlClavier.Value = txt.Text;
                ctlClavier.MaxLength = txt.MaxLength;
            }
            if (sender is ComboBox) {
                ComboBox cbo = (ComboBox)sender;
                ctlClavier.Value = cbo.Text;
                ctlClavier.MaxLength = cbo.MaxLength;
            }
            ctlClavier.EnableClavierAlpha(true);
            ctlClavier.EnableCaractere(",", false);
            ctlClavier.EnableSpecialsCaracteres(false);
            ctlClavier.EnableClavierNumeric(false,true);
        }

        /// <summary>
        /// Trims the text and restores the normal background.
        /// </summary>
        private void txt_Leave(object sender, EventArgs e) {
            if (_no_event) return;
            try { ((Control)sender).Text = ((Control)sender).Text.Trim(); } catch { }
            mySession.Common.ChangerPourFondInactif((Control)sender);
        }

        private void txt_TextChanged(object sender, EventArgs e) {
            if (_no_event) return;
        }

        /// <summary>
        /// Sends the caret position of the active text or combo box to the keyboard.
        /// </summary>
        private void txt_Click(object sender, EventArgs e) {

            if (this._active_control is TextBox) ctlClavier.SetSelectionStart(((TextBox)this._active_control).SelectionStart);
            if (this._active_control is ComboBox) ctlClavier.SetSelectionStart(((ComboBox)this._active_control).SelectionStart);
        }

        #endregion

        /// <summary>
        /// Enter in the search box runs the search.
        /// </summary>
        private void txtRechClient_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode != Keys.Enter) return;
            InitDgvClients();
        }

        private void btShowClavier_Click(object sender, EventArgs e) {
            ShowHideClavier();
        }

        /// <summary>
        /// Without a touch configuration, hides the keyboard button and sizes the panel to the
        /// form. On a touch configuration it toggles the keyboard: when shown, the panel is
        /// undocked and sized to the form height minus the keyboard height (600 − 259 = 341); when
        /// hidden, the panel fills the form again.
        /// </summary>
        private void ShowHideClavier() {
            txtRechClient.Focus();
            if (!mySession.Conf.ConfTactile.IsTactile) {
                btShowClavier.Visible = false;
                pnlCont.Width = this.Width;
                pnlCont.Height = this.Height;
            } else {

                if (!ctlClavier.Visible) {
                    ctlClavier.Visible = true;
                    btShowClavier.Image = global::ControleSearchClient.Properties.Resources.Clavier_ON;
                    pnlCont.Dock = DockStyle.None;
                    pnlCont.Top = 0;
                    pnlCont.Left = 0;
                    pnlCont.Width = this.Width;
                    pnlCont.Height = this.Height - ctlClavier.Height;
                } else {
                    btShowClavier.Image = global::ControleSearchClient.Properties.Resources.Clavier;
                    ctlClavier.Visible = false;
                    this.pnlCont.Dock = DockStyle.Fill;
                }
            }

        }

        /// <summary>
        /// Ignored before InitLoad has created _fenetre and while the form is hidden; otherwise it
        /// calls ShowHideClavier, which toggles the keyboard on a touch configuration.
        /// </summary>
        private void FrmListeClients_Resize(object sender, EventArgs e) {
            if (_fenetre == null) return;
            if (!this.Visible) return;
            ShowHideClavier();
        }

    }
}
