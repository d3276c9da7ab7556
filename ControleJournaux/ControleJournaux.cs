/*
 * Lays out the control: a top-docked group box with the table and journal combos, refresh, empty
 * and purge buttons and the row-count label, above a read-only grid that fills the rest. It hooks
 * the combo, button and grid double-click events to handlers in the other partial half and frees
 * the component container on disposal.
 */
namespace ControleJournaux
{
    partial class ControleJournaux
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components field stays null unless designer-created components were added, so
            // the check avoids a null dereference.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpJournaux = new System.Windows.Forms.GroupBox();
            this.cboTables = new System.Windows.Forms.ComboBox();
            this.lblTable = new System.Windows.Forms.Label();
            this.btDelete = new System.Windows.Forms.Button();
            this.btRefreshJournal = new System.Windows.Forms.Button();
            this.cboJournal = new System.Windows.Forms.ComboBox();
            this.lblNbRows = new System.Windows.Forms.Label();
            this.lblJournaux = new System.Windows.Forms.Label();
            this.dgvJnx = new System.Windows.Forms.DataGridView();
            this.btPurge = new System.Windows.Forms.Button();
            this.grpJournaux.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJnx)).BeginInit();
            this.SuspendLayout();
            // 
            // grpJournaux
            // 
            this.grpJournaux.Controls.Add(this.btPurge);
            this.grpJournaux.Controls.Add(this.cboTables);
            this.grpJournaux.Controls.Add(this.lblTable);
            this.grpJournaux.Controls.Add(this.btDelete);
            this.grpJournaux.Controls.Add(this.btRefreshJournal);
            this.grpJournaux.Controls.Add(this.cboJournal);
            this.grpJournaux.Controls.Add(this.lblNbRows);
            this.grpJournaux.Controls.Add(this.lblJournaux);
            this.grpJournaux.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpJournaux.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.grpJournaux.ForeColor = System.Drawing.Color.Black;
            this.grpJournaux.Location = new System.Drawing.Point(0, 0);
            this.grpJournaux.Name = "grpJournaux";
            this.grpJournaux.Padding = new System.Windows.Forms.Padding(0);
            this.grpJournaux.Size = new System.Drawing.Size(727, 83);
            this.grpJournaux.TabIndex = 7;
            this.grpJournaux.TabStop = false;
            // 
            // cboTables
            // 
            this.cboTables.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTables.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.cboTables.FormattingEnabled = true;
            this.cboTables.Location = new System.Drawing.Point(72, 13);
            this.cboTables.Name = "cboTables";
            this.cboTables.Size = new System.Drawing.Size(294, 23);
            this.cboTables.TabIndex = 15;
            this.cboTables.SelectedIndexChanged += new System.EventHandler(this.cboTables_SelectedIndexChanged);
            // 
            // lblTable
            // 
            this.lblTable.AutoSize = true;
            this.lblTable.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblTable.ForeColor = System.Drawing.Color.Maroon;
            this.lblTable.Location = new System.Drawing.Point(17, 17);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new System.Drawing.Size(37, 15);
            this.lblTable.TabIndex = 16;
            this.lblTable.Text = "Table";
            // 
            // btDelete
            // 
            this.btDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btDelete.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btDelete.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btDelete.Location = new System.Drawing.Point(583, 39);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(126, 21);
            this.btDelete.TabIndex = 14;
            this.btDelete.Text = "Vider le journal";
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // btRefreshJournal
            // 
            this.btRefreshJournal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefreshJournal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btRefreshJournal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btRefreshJournal.Location = new System.Drawing.Point(583, 14);
            this.btRefreshJournal.Name = "btRefreshJournal";
            this.btRefreshJournal.Size = new System.Drawing.Size(126, 22);
            this.btRefreshJournal.TabIndex = 10;
            this.btRefreshJournal.Text = "Rafraichir";
            this.btRefreshJournal.UseVisualStyleBackColor = true;
            this.btRefreshJournal.Click += new System.EventHandler(this.btRefreshJournal_Click);
            // 
            // cboJournal
            // 
            this.cboJournal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboJournal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboJournal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.cboJournal.FormattingEnabled = true;
            this.cboJournal.Location = new System.Drawing.Point(72, 44);
            this.cboJournal.Name = "cboJournal";
            this.cboJournal.Size = new System.Drawing.Size(294, 23);
            this.cboJournal.TabIndex = 7;
            this.cboJournal.SelectedIndexChanged += new System.EventHandler(this.cboJournal_SelectedIndexChanged);
            // 
            // lblNbRows
            // 
            this.lblNbRows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNbRows.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblNbRows.Location = new System.Drawing.Point(520, 62);
            this.lblNbRows.Name = "lblNbRows";
            this.lblNbRows.Size = new System.Drawing.Size(192, 18);
            this.lblNbRows.TabIndex = 9;
            this.lblNbRows.Text = "Nombre de lignes :";
            this.lblNbRows.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblJournaux
            // 
            this.lblJournaux.AutoSize = true;
            this.lblJournaux.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblJournaux.ForeColor = System.Drawing.Color.Maroon;
            this.lblJournaux.Location = new System.Drawing.Point(17, 48);
            this.lblJournaux.Name = "lblJournaux";
            this.lblJournaux.Size = new System.Drawing.Size(50, 15);
            this.lblJournaux.TabIndex = 8;
            this.lblJournaux.Text = "Journal";
            // 
            // dgvJnx
            // 
            this.dgvJnx.AllowUserToAddRows = false;
            this.dgvJnx.AllowUserToDeleteRows = false;
            this.dgvJnx.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.dgvJnx.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvJnx.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvJnx.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.dgvJnx.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvJnx.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvJnx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvJnx.Location = new System.Drawing.Point(0, 83);
            this.dgvJnx.Name = "dgvJnx";
            this.dgvJnx.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvJnx.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 9F);
            this.dgvJnx.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvJnx.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvJnx.Size = new System.Drawing.Size(727, 444);
            this.dgvJnx.TabIndex = 8;
            this.dgvJnx.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvJnx_CellMouseDoubleClick);
            // 
            // btPurge
            // 
            this.btPurge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btPurge.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btPurge.ForeColor = System.Drawing.Color.Red;
            this.btPurge.Location = new System.Drawing.Point(469, 13);
            this.btPurge.Name = "btPurge";
            this.btPurge.Size = new System.Drawing.Size(75, 54);
            this.btPurge.TabIndex = 17;
            this.btPurge.Text = "Purger tous les Journaux";
            this.btPurge.UseVisualStyleBackColor = true;
            this.btPurge.Click += new System.EventHandler(this.btPurge_Click);
            // 
            // ControleJournaux
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvJnx);
            this.Controls.Add(this.grpJournaux);
            this.Name = "ControleJournaux";
            this.Size = new System.Drawing.Size(727, 527);
            this.grpJournaux.ResumeLayout(false);
            this.grpJournaux.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJnx)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// These fields are public, so host code can reach the combos, labels and grid directly.
        /// </summary>
        public System.Windows.Forms.GroupBox grpJournaux;
        public System.Windows.Forms.ComboBox cboJournal;
        public System.Windows.Forms.Label lblNbRows;
        public System.Windows.Forms.Label lblJournaux;
        public System.Windows.Forms.DataGridView dgvJnx;
        private System.Windows.Forms.Button btRefreshJournal;
        private System.Windows.Forms.Button btDelete;
        public System.Windows.Forms.ComboBox cboTables;
        public System.Windows.Forms.Label lblTable;
        private System.Windows.Forms.Button btPurge;
    }
}
