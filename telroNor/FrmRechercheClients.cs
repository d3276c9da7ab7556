/*
 * Shows client search results and returns the client the user picks. The constructor loads every
 * Clients row whose nom_cli starts with the search text and binds it to the grid. It then hides
 * all but six columns and gives those French headers. A double-click on a data row puts that row's
 * id_cli in Tag, sets DialogResult to OK and closes the form. Load and FormClosing hand the form
 * to Fenetres.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using System.Drawing;

using telroNor;
using System.ComponentModel;

namespace telroNor
{
    public class FrmRechercheClients : System.Windows.Forms.Form
    {
        private System.Windows.Forms.DataGridView dgvClients;

        private System.ComponentModel.IContainer components = null;

        public FrmRechercheClients(string strRecherche)
        {

			// This must run first because it creates dgvClients, which the rest of the constructor
			// binds and configures.
			InitializeComponent();

            // Apostrophes are doubled so the typed name stays inside the SQL string literal. Null
            // counts as empty, and the trailing % makes it a prefix match, so an empty search
            // lists every client.
            string strSql = "SELECT * FROM Clients WHERE nom_cli LIKE '" + (strRecherche ?? "").Replace("'", "''") + "%'";

            DataTable dtCimptes = CBdd.GetDataTable(strSql, null);

            // With the grid's default automatic column generation, binding creates one column per
            // DataTable column, named after it, and the loop below relies on those names.
            dgvClients.DataSource = dtCimptes;
            // Rows are 50 px high, taller than the template default.
            dgvClients.RowTemplate.Height = 50;
            foreach (DataGridViewColumn col in dgvClients.Columns)
            {
                // Only these six columns stay visible. id_cli stays in the grid, hidden, because
                // the double-click handler reads it by name.
                if (col.Name != "nom_cli" && col.Name != "prenom_cli" && col.Name != "ville_cli" && col.Name != "gsm_cli" && col.Name != "cp_cli" && col.Name != "mail_cli")
                {
                    col.Visible = false;
                }
                else
                {
                    // A generated column's header text starts out equal to its column name, so
                    // this switch matches the same names as the test above. For example, the
                    // cp_cli column ends up with the header Code Postal.
                    switch (col.HeaderText)
                    {
                        case "nom_cli":
                            col.HeaderText = "Nom";
                            break;
                        case "prenom_cli":
                            col.HeaderText = "Prénom";
                            break;
                        case "ville_cli":
                            col.HeaderText = "Ville";
                            break;
                        case "cp_cli":
                            col.HeaderText = "Code Postal";
                            break;
                        case "gsm_cli":
                            col.HeaderText = "Portable";
                            break;
                        case "mail_cli":
                            col.HeaderText = "Mail";
                            break;

                    }
                }
            }


        }

        /// <summary>
        /// InitializeComponent attaches this to the grid's CellDoubleClick. In the code shown, it
        /// is the only path that ends the dialog with OK.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, so double-clicking a header returns nothing.
            if (e.RowIndex !=-1)
            {
                // The caller reads the chosen client's id_cli from Tag after an OK result.
                this.Tag = dgvClients.Rows[e.RowIndex].Cells["id_cli"].Value;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            
        }

        private void FrmRechercheClients_Load(object sender, EventArgs e)
        {
            Fenetres.CenterForm(this);
        }

        /// <summary>
        /// This runs on every close, including the one after a double-click selection, so the
        /// settings call happens however the dialog ends.
        /// </summary>
        private void FrmRechercheClients_FormClosing(object sender, FormClosingEventArgs e)
        {
            Fenetres.SetFormSettings(this);
        }
        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is only ever set to null in this class, so this test fails and only
                // the base disposal runs.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRechercheClients));
            this.dgvClients = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClients)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvClients
            // 
            this.dgvClients.AllowUserToAddRows = false;
            this.dgvClients.AllowUserToDeleteRows = false;
            this.dgvClients.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightCyan;
            this.dgvClients.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvClients.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvClients.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvClients.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvClients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvClients.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvClients.Location = new System.Drawing.Point(12, 12);
            this.dgvClients.Name = "dgvClients";
            this.dgvClients.RowHeadersVisible = false;
            this.dgvClients.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.dgvClients.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvClients.ShowCellErrors = false;
            this.dgvClients.ShowCellToolTips = false;
            this.dgvClients.ShowEditingIcon = false;
            this.dgvClients.ShowRowErrors = false;
            this.dgvClients.Size = new System.Drawing.Size(759, 438);
            this.dgvClients.TabIndex = 0;
            this.dgvClients.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // FrmRechercheClients
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 462);
            this.Controls.Add(this.dgvClients);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmRechercheClients";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Résultats de la recherche";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRechercheClients_FormClosing);
            this.Load += new System.EventHandler(this.FrmRechercheClients_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvClients)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }


}
