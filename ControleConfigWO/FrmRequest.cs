/*
 * Lets the user write, run, store and export SQL queries kept in the filtres table. The combo box
 * lists stored queries. Picking one loads its row into the two text boxes, and their TextChanged
 * handlers copy the text into the working request _req. Execute checks the text for data-changing
 * keywords, then either runs it as a command or binds its result table to the grid. Save compares
 * _req with the snapshot _req_org and writes an INSERT or UPDATE. Export passes the grid through
 * the clipboard into a semicolon-separated file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BeltaRo;
using ControleMessageBox;
using System.IO;

namespace ControleConfigWO
{
    /// <summary>
    /// Holds one edited request in _req and a snapshot of its loaded state in _req_org. Every
    /// button state is recomputed from these two objects and from the grid binding.
    /// </summary>
    public class FrmRequest : Form
    {
        /// <summary>
        /// In-memory model of one request. It reads no database itself, and its own message window
        /// serves only the prompts of IsValid and CheckRequest.
        /// </summary>
        private class Request
        {
            /// <summary>
            /// Each Request builds its own message window, including each new instance made by
            /// ResetForm and Clone.
            /// </summary>
            private ControleMessageBox.ControleMessageBox _fenetre = new ControleMessageBox.ControleMessageBox();
            /// <summary>
            /// -1 marks a request that is not yet stored in filtres.
            /// </summary>
            public int Id = -1;
            /// <summary>
            /// Filled by txtName_TextChanged, not by Initialize.
            /// </summary>
            public string Name = "";
            /// <summary>
            /// Filled by txtRequest_TextChanged, so it always mirrors the editor text.
            /// </summary>
            public string SqlRequest = "";
            /// <summary>
            /// Set only at the end of a LoadDataGridView run that threw nothing, and cleared by any
            /// edit of the query text.
            /// </summary>
            public bool RequestValid = false;
            /// <summary>
            /// Defaults to true so that a new, unsaved request can be saved. Initialize overwrites
            /// it from the sql_request column.
            /// </summary>
            public bool IsFromRequest = true;
            /// <summary>
            /// Written by CheckRequest. LoadDataGridView reads it to choose between ExecuteNonQuery
            /// and GetDataTable.
            /// </summary>
            public bool isCommand = false;

            /// <summary>
            /// Keywords that mark the text as a command. CheckRequest matches them without regard
            /// to case.
            /// </summary>
            private string[] SecuredWords = new string[] { "DELETE", "UPDATE", "ALTER" };

            /// <summary>
            /// Reads only id_filtre and sql_request from the row. int.Parse throws when id_filtre
            /// is not a whole number, and LoadRequest catches that.
            /// </summary>
            public void Initialize(DataRow dtRow)
            {
                Id = int.Parse(dtRow["id_filtre"].ToString());
                // The column value is compared as text, so only the exact string "True" sets the
                // flag.
                IsFromRequest = dtRow["sql_request"].ToString() == "True";
            }

            /// <summary>
            /// Used without a message by SetButtons to enable Execute. Both Name and SqlRequest
            /// must be non-empty.
            /// </summary>
            public bool IsValid(bool ShowMessage = false)
            {
                string Message = "";
                // The body check runs last, so its message wins when both fields are empty.
                if (Name == "") Message = "Le nom de la requête doit être renseigné";
                if (SqlRequest == "") Message = "Le corps de la requête doit être renseigné";
                if (ShowMessage && Message != "")
                {
                    _fenetre.ShowMessage(Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                }
                return (Message == "");
            }

            /// <summary>
            /// With DisplayMessage false the method never prompts and always returns true. It only
            /// refreshes isCommand.
            /// </summary>
            public bool CheckRequest(bool DisplayMessage = false)
            {
                isCommand = false;
                foreach (string w in SecuredWords)
                {
                    // The text gets a leading space and each keyword needs a space on both sides,
                    // so a keyword at the very start still counts. "update t set a = 1" becomes "
                    // update t set a = 1", which contains " update ". Keywords inside other words,
                    // such as "updated_at", do not count.
                    if ((" " + SqlRequest).ToLower().IndexOf(" " + w.ToLower() + " ") >= 0)
                    {
                        isCommand = true;
                        if (DisplayMessage)
                        {
                            if (_fenetre.ShowMessage("L'instruction '" + w + "' altère la base de données, êtes-vous sur de vouloir l'exécuter ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return false;
                            // Stop after the first confirmed keyword, so a query with several
                            // keywords asks only once.
                            break;
                        }
                    }
                }
                // The result is false only when the user answers No. A query with no keyword, or
                // one the user confirmed, gives true. isCommand stays set either way.
                return true;
            }

            /// <summary>
            /// True when either field holds text. An unsaved draft can therefore be "deleted",
            /// which DeleteRequest turns into a plain form reset.
            /// </summary>
            public bool CanBeDeleted()
            {
                if (Name != "") return true;
                else if (SqlRequest != "") return true;
                else return false;
            }

            /// <summary>
            /// Compares only the three fields that are persisted.
            /// </summary>
            public bool IsEqual(Request Req)
            {
                if (this.Id != Req.Id) return false;
                else if (this.Name != Req.Name) return false;
                else if (this.SqlRequest != Req.SqlRequest) return false;
                else return true;
            }

            /// <summary>
            /// Copies only Id, Name and SqlRequest. RequestValid, IsFromRequest and isCommand go
            /// back to their defaults on the copy.
            /// </summary>
            public Request Clone()
            {
                Request Req = new Request();
                Req.Id = this.Id;
                Req.Name = this.Name;
                Req.SqlRequest = this.SqlRequest;
                return Req;
            }
        }

        /// <summary>
        /// Created in InitLoad when the Load event fires. Every message call in the form goes
        /// through it.
        /// </summary>
        private Fenetres _fenetre;
        /// <summary>
        /// Stays true after the first activation, so InitActivate sets focus only once.
        /// </summary>
        private bool _is_activated = false;
        /// <summary>
        /// Read only by cboRequest_SelectedIndexChanged, which ignores selection changes while this
        /// is true.
        /// </summary>
        private bool _no_event = false;
        /// <summary>
        /// The request being edited. ResetForm replaces it, and the text box handlers write into
        /// whichever instance is current.
        /// </summary>
        private Request _req = new Request();
        /// <summary>
        /// The request as last loaded or saved. Save stays disabled while IsEqual reports _req
        /// equal to this copy.
        /// </summary>
        private Request _req_org = new Request();

        /// <summary>
        /// Owns the tooltip component and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlRequest;
        private System.Windows.Forms.GroupBox grpRequest;
        private System.Windows.Forms.DataGridView dgvResult;
        private System.Windows.Forms.Splitter splRequest;
        private System.Windows.Forms.Panel pnlControl;
        private System.Windows.Forms.Panel pnlResult;
        private System.Windows.Forms.Button btDelete;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btNew;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ComboBox cboRequest;
        private System.Windows.Forms.Label lblNbLines;
        private System.Windows.Forms.Label lblNbLinesTitle;
        private System.Windows.Forms.Button btExecute;
        private System.Windows.Forms.RichTextBox txtRequest;
        private System.Windows.Forms.Button btExport;
        private System.Windows.Forms.SaveFileDialog dlgSave;

        /// <summary>
        /// Builds the controls only. The combo is filled and the form cleared later, in the Load
        /// handler.
        /// </summary>
        public FrmRequest()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a top panel with the buttons on the left and the query editor filling the rest,
        /// then a splitter and the result grid. The grid is read-only and editable only from code,
        /// so results cannot be changed in place.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlRequest = new System.Windows.Forms.Panel();
            this.grpRequest = new System.Windows.Forms.GroupBox();
            this.txtRequest = new System.Windows.Forms.RichTextBox();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.btExecute = new System.Windows.Forms.Button();
            this.pnlResult = new System.Windows.Forms.Panel();
            this.btExport = new System.Windows.Forms.Button();
            this.lblNbLines = new System.Windows.Forms.Label();
            this.lblNbLinesTitle = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.cboRequest = new System.Windows.Forms.ComboBox();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.splRequest = new System.Windows.Forms.Splitter();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.btDelete = new System.Windows.Forms.Button();
            this.btNew = new System.Windows.Forms.Button();
            this.btSave = new System.Windows.Forms.Button();
            this.pnlRequest.SuspendLayout();
            this.grpRequest.SuspendLayout();
            this.pnlControl.SuspendLayout();
            this.pnlResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRequest
            // 
            this.pnlRequest.Controls.Add(this.grpRequest);
            this.pnlRequest.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRequest.Location = new System.Drawing.Point(0, 0);
            this.pnlRequest.Name = "pnlRequest";
            this.pnlRequest.Size = new System.Drawing.Size(1062, 230);
            this.pnlRequest.TabIndex = 0;
            // 
            // grpRequest
            // 
            this.grpRequest.Controls.Add(this.txtRequest);
            this.grpRequest.Controls.Add(this.pnlControl);
            this.grpRequest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpRequest.Location = new System.Drawing.Point(0, 0);
            this.grpRequest.Name = "grpRequest";
            this.grpRequest.Size = new System.Drawing.Size(1062, 230);
            this.grpRequest.TabIndex = 0;
            this.grpRequest.TabStop = false;
            this.grpRequest.Text = "Requête";
            // 
            // txtRequest
            // 
            this.txtRequest.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtRequest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRequest.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRequest.ForeColor = System.Drawing.Color.Maroon;
            this.txtRequest.Location = new System.Drawing.Point(253, 16);
            this.txtRequest.Name = "txtRequest";
            this.txtRequest.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtRequest.Size = new System.Drawing.Size(806, 211);
            this.txtRequest.TabIndex = 1;
            this.txtRequest.Text = "";
            this.txtRequest.TextChanged += new System.EventHandler(this.txtRequest_TextChanged);
            // 
            // pnlControl
            // 
            this.pnlControl.Controls.Add(this.btExecute);
            this.pnlControl.Controls.Add(this.pnlResult);
            this.pnlControl.Controls.Add(this.btDelete);
            this.pnlControl.Controls.Add(this.btNew);
            this.pnlControl.Controls.Add(this.btSave);
            this.pnlControl.Controls.Add(this.txtName);
            this.pnlControl.Controls.Add(this.lblName);
            this.pnlControl.Controls.Add(this.cboRequest);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlControl.Location = new System.Drawing.Point(3, 16);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(250, 211);
            this.pnlControl.TabIndex = 1;
            // 
            // btExecute
            // 
            this.btExecute.Image = global::ControleConfigWO.Properties.Resources.gear_refresh;
            this.btExecute.Location = new System.Drawing.Point(196, 97);
            this.btExecute.Name = "btExecute";
            this.btExecute.Size = new System.Drawing.Size(49, 32);
            this.btExecute.TabIndex = 5;
            this.btExecute.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btExecute, "Exécuter la requête");
            this.btExecute.UseVisualStyleBackColor = true;
            this.btExecute.Click += new System.EventHandler(this.btExecute_Click);
            // 
            // pnlResult
            // 
            this.pnlResult.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlResult.Controls.Add(this.btExport);
            this.pnlResult.Controls.Add(this.lblNbLines);
            this.pnlResult.Controls.Add(this.lblNbLinesTitle);
            this.pnlResult.Location = new System.Drawing.Point(7, 139);
            this.pnlResult.Name = "pnlResult";
            this.pnlResult.Size = new System.Drawing.Size(238, 61);
            this.pnlResult.TabIndex = 6;
            // 
            // btExport
            // 
            this.btExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btExport.Location = new System.Drawing.Point(107, 28);
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size(128, 22);
            this.btExport.TabIndex = 5;
            this.btExport.Text = "Exporter";
            this.toolTip1.SetToolTip(this.btExport, "Exporter les résultats de la requête");
            this.btExport.UseVisualStyleBackColor = true;
            this.btExport.Click += new System.EventHandler(this.btExport_Click);
            // 
            // lblNbLines
            // 
            this.lblNbLines.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblNbLines.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblNbLines.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNbLines.Location = new System.Drawing.Point(10, 28);
            this.lblNbLines.Name = "lblNbLines";
            this.lblNbLines.Size = new System.Drawing.Size(90, 22);
            this.lblNbLines.TabIndex = 1;
            this.lblNbLines.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.lblNbLines, "Nombre de lignes affectées");
            // 
            // lblNbLinesTitle
            // 
            this.lblNbLinesTitle.AutoSize = true;
            this.lblNbLinesTitle.Location = new System.Drawing.Point(11, 8);
            this.lblNbLinesTitle.Name = "lblNbLinesTitle";
            this.lblNbLinesTitle.Size = new System.Drawing.Size(89, 13);
            this.lblNbLinesTitle.TabIndex = 0;
            this.lblNbLinesTitle.Text = "Nombre de lignes";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName.ForeColor = System.Drawing.Color.Red;
            this.txtName.Location = new System.Drawing.Point(5, 72);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(240, 23);
            this.txtName.TabIndex = 0;
            this.toolTip1.SetToolTip(this.txtName, "Nom de la requête");
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(73, 48);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(94, 13);
            this.lblName.TabIndex = 90;
            this.lblName.Text = "Nom de la requête";
            // 
            // cboRequest
            // 
            this.cboRequest.BackColor = System.Drawing.SystemColors.Control;
            this.cboRequest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRequest.FormattingEnabled = true;
            this.cboRequest.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboRequest.Location = new System.Drawing.Point(5, 14);
            this.cboRequest.Name = "cboRequest";
            this.cboRequest.Size = new System.Drawing.Size(240, 21);
            this.cboRequest.TabIndex = 7;
            this.toolTip1.SetToolTip(this.cboRequest, "Liste des requêtes mémorisées");
            this.cboRequest.SelectedIndexChanged += new System.EventHandler(this.cboRequest_SelectedIndexChanged);
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            this.dgvResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvResult.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Sunken;
            this.dgvResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResult.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvResult.Location = new System.Drawing.Point(0, 230);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.Size = new System.Drawing.Size(1062, 471);
            this.dgvResult.TabIndex = 91;
            // 
            // splRequest
            // 
            this.splRequest.BackColor = System.Drawing.Color.DimGray;
            this.splRequest.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splRequest.Dock = System.Windows.Forms.DockStyle.Top;
            this.splRequest.Location = new System.Drawing.Point(0, 230);
            this.splRequest.Name = "splRequest";
            this.splRequest.Size = new System.Drawing.Size(1062, 7);
            this.splRequest.TabIndex = 1;
            this.splRequest.TabStop = false;
            // 
            // btDelete
            // 
            this.btDelete.Image = global::ControleConfigWO.Properties.Resources.dialog_cancel1;
            this.btDelete.Location = new System.Drawing.Point(113, 97);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(53, 32);
            this.btDelete.TabIndex = 4;
            this.btDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btDelete, "Supprimer la requête");
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btNew
            // 
            this.btNew.Image = global::ControleConfigWO.Properties.Resources.add1;
            this.btNew.Location = new System.Drawing.Point(5, 97);
            this.btNew.Name = "btNew";
            this.btNew.Size = new System.Drawing.Size(43, 32);
            this.btNew.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btNew, "Nouvelle requête");
            this.btNew.UseVisualStyleBackColor = true;
            this.btNew.Click += new System.EventHandler(this.btNew_Click);
            // 
            // btSave
            // 
            this.btSave.Image = global::ControleConfigWO.Properties.Resources._3floppy_unmount;
            this.btSave.Location = new System.Drawing.Point(54, 97);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(53, 32);
            this.btSave.TabIndex = 3;
            this.btSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btSave, "Enregistrer la requête");
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // FrmRequest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1062, 701);
            this.Controls.Add(this.splRequest);
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.pnlRequest);
            this.Name = "FrmRequest";
            this.Text = "Visionneuse de requêtes";
            this.Activated += new System.EventHandler(this.FrmRequest_Activated);
            this.Load += new System.EventHandler(this.FrmRequest_Load);
            this.pnlRequest.ResumeLayout(false);
            this.grpRequest.ResumeLayout(false);
            this.pnlControl.ResumeLayout(false);
            this.pnlControl.PerformLayout();
            this.pnlResult.ResumeLayout(false);
            this.pnlResult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
        }

        private void FrmRequest_Load(object sender, EventArgs e)
        {
            InitLoad();
        }

        private void FrmRequest_Activated(object sender, EventArgs e)
        {
            InitActivate();
        }

        /// <summary>
        /// Index 0 is the blank entry that InitCombo adds, and choosing it starts a new request.
        /// Any other index loads that stored query by its name.
        /// </summary>
        private void cboRequest_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_no_event) return;
            if (cboRequest.SelectedIndex == 0) { _req = new Request(); ResetForm(); }
            else LoadRequest();
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            _req.Name = txtName.Text;
            SetNewState();
        }

        private void txtRequest_TextChanged(object sender, EventArgs e)
        {
            _req.SqlRequest = txtRequest.Text;
            // Any edit means the text must be run again before it can be saved.
            _req.RequestValid = false;
            SetNewState();
        }

        private void btExecute_Click(object sender, EventArgs e)
        {
            ExecuteSql();
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            DeleteRequest();
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            SaveRequest();
        }

        /// <summary>
        /// Choosing the blank entry sends the reset through the selection handler, not through a
        /// direct call.
        /// </summary>
        private void btNew_Click(object sender, EventArgs e)
        {
            cboRequest.SelectedIndex = 0;
        }

        private void btExport_Click(object sender, EventArgs e)
        {
            ExportResult();
        }

        /// <summary>
        /// The window helper must exist first, since later steps may show messages. ResetForm then
        /// runs after the combo is filled, to start from an empty request.
        /// </summary>
        private void InitLoad()
        {
            _fenetre = new Fenetres(this);
            this._fenetre.CenterForm(true);

            this.InitCombo();
            ResetForm();
        }

        private void InitActivate()
        {
            // Focus is given only on the first activation, not every time the window regains
            // focus.
            if (_is_activated) return;

            txtName.Focus();

            _is_activated = true;
        }

        /// <summary>
        /// When SelectedItem is given, selecting that name fires the selection handler, which
        /// reloads the stored row. SaveRequest relies on this.
        /// </summary>
        private void InitCombo(String SelectedItem = null)
        {
            // Suppresses the selection handler while the list is cleared. It is re-enabled before
            // binding, so selection changes caused by the new binding still reach the handler.
            _no_event = true;

            cboRequest.DataSource = null;
            cboRequest.Items.Clear();
            // Clears the row count along with the list, since any previous result no longer
            // belongs to a selected query.
            lblNbLines.Text = "";

            // Display shows Value, the query name, and ValueMember points at Key, the stored SQL.
            this.cboRequest.DisplayMember = "Value";
            this.cboRequest.ValueMember = "Key";

            _no_event = false;

            List<KeyValuePair<string, string>> ListeDonnees = new List<KeyValuePair<string, string>>();
            // Entry 0 is the blank "new request" item. cboRequest_SelectedIndexChanged treats
            // index 0 as a reset.
            ListeDonnees.Add(new KeyValuePair<string, string>("", ""));

            // Only rows flagged sql_request = 1 are listed. Other filtres rows stay hidden from
            // this window.
            DataTable dtFiltres = mySession.Cbdd.GetDataTable("SELECT nom_filtre, sql_filtre FROM filtres WHERE sql_request = 1;");
            // A null table returns before binding, leaving the combo empty, without even the blank
            // item.
            if (dtFiltres == null) return;

            foreach (DataRow dtRow in dtFiltres.Rows)
            {
                ListeDonnees.Add(new KeyValuePair<string, string>(dtRow["sql_filtre"].ToString(), dtRow["nom_filtre"].ToString()));
            }

            cboRequest.DataSource = ListeDonnees;

            if (SelectedItem == null) return;

            // The first entry whose name matches is selected. If no entry matches, the selection
            // is left as binding set it.
            for (int i = 0; i < cboRequest.Items.Count; i++)
            {
                // Matches on Value, which holds nom_filtre. Key holds sql_filtre.
                if (((KeyValuePair<string, string>)cboRequest.Items[i]).Value == SelectedItem) { cboRequest.SelectedIndex = i; return; }
            }
        }

        /// <summary>
        /// Recomputes all four buttons from scratch, so it can be called after any change without
        /// tracking earlier state.
        /// </summary>
        private void SetButtons()
        {
            this.btExecute.Enabled = _req.IsValid();
            this.btDelete.Enabled = _req.CanBeDeleted();
            // Save needs three things: a change from the loaded copy, a successful run since the
            // last edit, and a request flagged as a stored SQL request.
            this.btSave.Enabled = (!_req.IsEqual(_req_org) && _req.RequestValid && _req.IsFromRequest);
            // Export requires a bound DataTable with at least one row. Running a command leaves
            // the grid binding untouched.
            this.btExport.Enabled = (dgvResult.DataSource != null && ((DataTable)dgvResult.DataSource).Rows.Count > 0);
        }

        private void SetNewState()
        {
            SetButtons();
        }

        /// <summary>
        /// Asks for confirmation on a command keyword, and a No stops before anything runs. Errors
        /// here are shown but not written to the error log.
        /// </summary>
        private void ExecuteSql()
        {
            try
            {
                if (!_req.CheckRequest(true)) return;

                LoadDataGridView();
            }
            catch (Exception Ex)
            {
                _fenetre.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Clearing the two text boxes fires their handlers, which write empty strings into the
        /// fresh _req. The explicit disables are then recomputed by SetButtons: an empty request
        /// gives Execute, Delete, Save and Export all false.
        /// </summary>
        private void ResetForm()
        {
            _req = new Request();
            _req_org = _req.Clone();
            txtName.Text = "";
            txtRequest.Text = "";
            lblNbLines.Text = "";
            dgvResult.DataSource = null;
            btDelete.Enabled = false;
            btExecute.Enabled = false;
            btSave.Enabled = false;
            SetButtons();
            txtName.Focus();
        }

        private void LoadRequest()
        {
            try
            {
                // Reset first. The text assignments below then fill the fresh _req through the
                // TextChanged handlers, and Initialize adds Id and IsFromRequest afterwards.
                ResetForm();

                // Value carries nom_filtre, so the stored row is looked up by name.
                string Filtre = ((KeyValuePair<string,string>)cboRequest.SelectedItem).Value;
                
                string Sql = "SELECT * FROM filtres WHERE nom_filtre = " + mySession.Cbdd.SqlText(Filtre);
                DataRow Dr = mySession.Cbdd.GetDataRow(Sql);
                if (Dr == null) throw new Exception("Aucun enregistrement ne correspond à cette requête");

                // Fires txtName_TextChanged, which copies the name into _req.Name.
                txtName.Text = Dr["nom_filtre"].ToString();

                Sql = Dr["sql_filtre"].ToString();
                // A stored filter that is only a WHERE clause is shown as a full query on Clients.
                // " WHERE ville = 'X'" becomes "SELECT * FROM Clients  WHERE ville = 'X'".
                Sql = Sql.ToUpper().StartsWith(" WHERE") ? "SELECT * FROM Clients " + Sql : Sql;
                // Fires txtRequest_TextChanged, which sets _req.SqlRequest and leaves RequestValid
                // false, so a loaded query must be run before it can be saved.
                txtRequest.Text = Sql;

                _req.Initialize(Dr);

                // The original is cloned after everything is loaded, so Save stays disabled until
                // the user changes something.
                _req_org = _req.Clone();

                dgvResult.DataSource = null;
            }
            catch (Exception Ex)
            {
                _fenetre.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                mySession.Error.WriteError("FrmRequest.LoadRequest", Ex);
            }
        }

        /// <summary>
        /// On success the query is marked valid and the buttons are refreshed. Any exception is
        /// shown and logged, and RequestValid is left unchanged.
        /// </summary>
        private void LoadDataGridView()
        {
            try
            {
                // Runs the keyword check again without prompting, so isCommand matches the current
                // text. ExecuteSql has already asked for confirmation.
                _req.CheckRequest();

                if (_req.isCommand)
                {
                    // The count returned by ExecuteNonQuery is shown in the label and in the
                    // confirmation message.
                    Int32 rec = mySession.Cbdd.ExecuteNonQuery(_req.SqlRequest);
                    lblNbLines.Text = rec.ToString();
                    _fenetre.ShowMessage("La commande a bien été effectuée, " + rec.ToString() + " lignes ont été affectées", "Résultat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // Runs the editor text, which equals _req.SqlRequest through the TextChanged
                    // handler.
                    DataTable Dt = mySession.Cbdd.GetDataTable(txtRequest.Text);
                    // The grid is bound before the null check, so a null result still clears the
                    // previous rows.
                    dgvResult.DataSource = Dt;
                    if (Dt == null) throw new Exception("Aucune ligne trouvée");

                    // Zero rows shows an empty count rather than "0".
                    lblNbLines.Text = Dt.Rows.Count > 0 ? Dt.Rows.Count.ToString() : "";
                }
                // Set only after a run that succeeded. SetButtons needs this flag to enable Save,
                // and any edit of the text clears it again.
                _req.RequestValid = true;

                SetButtons();
            }
            catch (Exception Ex)
            {
                _fenetre.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                mySession.Error.WriteError("FrmRequest.LoadDataGrigView", Ex);
            }
        }

        /// <summary>
        /// Asks before deleting a stored row. A No leaves both the form and the combo untouched.
        /// </summary>
        private void DeleteRequest()
        {
            try
            {
                // An unsaved request, with Id -1, only clears the form and never touches the
                // database.
                if (_req.Id != -1)
                {
                    if (_fenetre.ShowMessage("Voulez-vous supprimer la requête '" + _req.Name + "' ?", "Suppression", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                    // Id is an int, so it is appended without quoting.
                    string Sql = "DELETE FROM filtres WHERE id_filtre = " + _req.Id.ToString();
                    mySession.Cbdd.ExecuteNonQuery(Sql);
                }
                // Rebuilds the list without the deleted entry, then clears the form to a new
                // request.
                InitCombo();
                ResetForm();
            }
            catch (Exception Ex)
            {
                _fenetre.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                mySession.Error.WriteError("FrmRequest.DeleteRequest", Ex);
            }
        }

        /// <summary>
        /// The confirmation comes before the try block. A No returns without touching the database
        /// or the form.
        /// </summary>
        private void SaveRequest()
        {
            if (_fenetre.ShowMessage("Voulez-vous enregistrer cette requête ?", "Enregistrer la requête", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            try
            {
                string Sql;
                if (_req.Id != -1)
                {
                    // An update also forces sql_request to 1, so the row stays listed in the
                    // combo.
                    Sql = "UPDATE filtres SET nom_filtre = " + mySession.Cbdd.SqlText(_req.Name) +
                        ", sql_filtre = " + mySession.Cbdd.SqlText(_req.SqlRequest) +
                        ", sql_request = 1 WHERE id_filtre = " + _req.Id.ToString();
                }
                else
                {
                    // Only new requests are checked for a duplicate name. LoadRequest looks rows
                    // up by name.
                    Sql = "SELECT nom_filtre FROM filtres WHERE nom_filtre = " + mySession.Cbdd.SqlText(_req.Name);
                    if (mySession.Cbdd.GetDataRow(Sql) != null)
                    {
                        _fenetre.ShowMessage("Une requête existe déjà pour ce nom : '" + _req.Name + "'", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // A new row gets sql_request = 1, so InitCombo lists it, and mod_filtre is set
                    // to 0.
                    Sql = "INSERT INTO filtres (nom_filtre, sql_filtre, sql_request, mod_filtre) VALUES (" +
                        mySession.Cbdd.SqlText(_req.Name) + ", " + mySession.Cbdd.SqlText(_req.SqlRequest) +
                        ", 1, 0)";
                }
                mySession.Cbdd.ExecuteNonQuery(Sql);
                
                // Selecting the saved name goes through the selection handler, which reloads the
                // row from filtres. A newly inserted request gets its Id this way.
                InitCombo(_req.Name);
                // Whether or not the reload ran, the snapshot now equals _req, so SetNewState
                // leaves Save disabled until the next edit.
                _req_org = _req.Clone();
                SetNewState();
            }
            catch (Exception Ex)
            {
                _fenetre.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                mySession.Error.WriteError("FrmRequest.SaveRequest", Ex);
            }
        }

        /// <summary>
        /// Works only on the rows bound to the grid. It asks for a file path, writes the file, and
        /// then remembers its folder.
        /// </summary>
        private void ExportResult()
        {
            try
            {
                // Reads the last export folder from the settings store, keyed by product name and
                // form name. The Personal folder is the default.
                System.String InitDir = mySession.RegEdit.GetSettings(System.Windows.Forms.Application.ProductName, this.Name, "Repertoire CSV", Environment.GetFolderPath(Environment.SpecialFolder.Personal));

                dlgSave.Filter = "Fichier Csv (*.csv)|*.csv|Tous (*.*)|*.*";
                dlgSave.Title = "Exportation de la requête";
                // The suggested file name is the request name. An unnamed request suggests ".csv".
                dlgSave.FileName = this._req.Name + ".csv";
                dlgSave.DefaultExt = ".csv";
                dlgSave.InitialDirectory = InitDir;
                dlgSave.OverwritePrompt = true;

                if (dlgSave.ShowDialog() != DialogResult.OK) return;

                // select all rows and cells 
                this.dgvResult.SelectAll();
                // Copy (set clipboard) 
                this.dgvResult.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                // The export goes through the system clipboard, which replaces whatever the user
                // had copied. Header text is included because of the copy mode set above.
                Clipboard.SetDataObject(this.dgvResult.GetClipboardContent());
                // Paste (get the clipboard and serialize it to a file) 
                this.dgvResult.ClearSelection();

                IDataObject iData = Clipboard.GetDataObject();
                // Fails when the clipboard holds no text after the copy, for example when nothing
                // was copied from the grid.
                if (!iData.GetDataPresent(DataFormats.Text)) throw new Exception("L'exportation des résultats de la requête a échoué."); 

                String Result = (String)iData.GetData(DataFormats.Text);
                // Tab-separated clipboard text becomes semicolon-separated. "a\tb" becomes "a;b".
                Result = Result.Replace('\t', ';');

                String Path = dlgSave.FileName;

                // Encoding.Default writes in the system ANSI code page.
                StreamWriter Export = new StreamWriter(Path, false, Encoding.Default);
                Export.Write(Result);
                Export.Close();

                // FileInfo is used only to take the folder of the chosen path for the setting
                // written next.
                FileInfo Infos = new FileInfo(Path);
                // The folder is remembered only after the file was written. The first default is
                // the Personal folder.
                mySession.RegEdit.SetSettings(System.Windows.Forms.Application.ProductName, this.Name, "Repertoire CSV", Infos.DirectoryName);
            }
            catch (Exception Ex)
            {
                _fenetre.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                mySession.Error.WriteError("FrmRequest.ExportResult", Ex);
            }
        }
    }
}
