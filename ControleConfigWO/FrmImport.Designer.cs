namespace ControleConfigWO
{
    partial class FrmImport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImport));
            this.gpFichierImport = new System.Windows.Forms.GroupBox();
            this.lblCheminFichier = new System.Windows.Forms.TextBox();
            this.btnChooseFile = new System.Windows.Forms.Button();
            this.gpSeparateurs = new System.Windows.Forms.GroupBox();
            this.cmbSeparateur = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvPreview = new System.Windows.Forms.DataGridView();
            this.panelCols = new System.Windows.Forms.Panel();
            this.gpIgnore = new System.Windows.Forms.GroupBox();
            this.numIgnoreLignes = new System.Windows.Forms.NumericUpDown();
            this.lblNbLignes = new System.Windows.Forms.Label();
            this.btnImporter = new System.Windows.Forms.Button();
            this.btnPrevisualiser = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkUTF8 = new System.Windows.Forms.CheckBox();
            this.chkFlush = new System.Windows.Forms.CheckBox();
            this.prgBar = new System.Windows.Forms.ProgressBar();
            this.rdbColDesc = new System.Windows.Forms.RadioButton();
            this.rdbColNom = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkDoublons = new System.Windows.Forms.CheckBox();
            this.gpFichierImport.SuspendLayout();
            this.gpSeparateurs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).BeginInit();
            this.panelCols.SuspendLayout();
            this.gpIgnore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIgnoreLignes)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpFichierImport
            // 
            this.gpFichierImport.Controls.Add(this.lblCheminFichier);
            this.gpFichierImport.Controls.Add(this.btnChooseFile);
            this.gpFichierImport.Location = new System.Drawing.Point(13, 14);
            this.gpFichierImport.Name = "gpFichierImport";
            this.gpFichierImport.Size = new System.Drawing.Size(282, 52);
            this.gpFichierImport.TabIndex = 1;
            this.gpFichierImport.TabStop = false;
            this.gpFichierImport.Text = "Fichier d'import";
            // 
            // lblCheminFichier
            // 
            this.lblCheminFichier.Location = new System.Drawing.Point(11, 20);
            this.lblCheminFichier.Name = "lblCheminFichier";
            this.lblCheminFichier.ReadOnly = true;
            this.lblCheminFichier.Size = new System.Drawing.Size(179, 20);
            this.lblCheminFichier.TabIndex = 1;
            this.lblCheminFichier.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnChooseFile
            // 
            this.btnChooseFile.Location = new System.Drawing.Point(196, 19);
            this.btnChooseFile.Name = "btnChooseFile";
            this.btnChooseFile.Size = new System.Drawing.Size(75, 23);
            this.btnChooseFile.TabIndex = 0;
            this.btnChooseFile.Text = "Parcourir";
            this.btnChooseFile.UseVisualStyleBackColor = true;
            this.btnChooseFile.Click += new System.EventHandler(this.btnChooseFile_Click);
            // 
            // gpSeparateurs
            // 
            this.gpSeparateurs.Controls.Add(this.cmbSeparateur);
            this.gpSeparateurs.Location = new System.Drawing.Point(301, 14);
            this.gpSeparateurs.Name = "gpSeparateurs";
            this.gpSeparateurs.Size = new System.Drawing.Size(207, 52);
            this.gpSeparateurs.TabIndex = 2;
            this.gpSeparateurs.TabStop = false;
            this.gpSeparateurs.Text = "Séparateur de colonnes";
            // 
            // cmbSeparateur
            // 
            this.cmbSeparateur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSeparateur.FormattingEnabled = true;
            this.cmbSeparateur.Items.AddRange(new object[] {
            "Point-virgule ( ; )",
            "Virgule ( , )",
            "Tabulation"});
            this.cmbSeparateur.Location = new System.Drawing.Point(15, 19);
            this.cmbSeparateur.Name = "cmbSeparateur";
            this.cmbSeparateur.Size = new System.Drawing.Size(174, 21);
            this.cmbSeparateur.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(19, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Aperçu";
            // 
            // dgvPreview
            // 
            this.dgvPreview.AllowUserToAddRows = false;
            this.dgvPreview.AllowUserToDeleteRows = false;
            this.dgvPreview.AllowUserToResizeColumns = false;
            this.dgvPreview.AllowUserToResizeRows = false;
            this.dgvPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPreview.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            this.dgvPreview.Location = new System.Drawing.Point(9, 40);
            this.dgvPreview.Name = "dgvPreview";
            this.dgvPreview.RowHeadersVisible = false;
            this.dgvPreview.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPreview.ShowCellErrors = false;
            this.dgvPreview.ShowCellToolTips = false;
            this.dgvPreview.ShowEditingIcon = false;
            this.dgvPreview.ShowRowErrors = false;
            this.dgvPreview.Size = new System.Drawing.Size(797, 259);
            this.dgvPreview.TabIndex = 5;
            // 
            // panelCols
            // 
            this.panelCols.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCols.AutoScroll = true;
            this.panelCols.Controls.Add(this.dgvPreview);
            this.panelCols.Location = new System.Drawing.Point(13, 94);
            this.panelCols.Name = "panelCols";
            this.panelCols.Size = new System.Drawing.Size(819, 317);
            this.panelCols.TabIndex = 6;
            // 
            // gpIgnore
            // 
            this.gpIgnore.Controls.Add(this.numIgnoreLignes);
            this.gpIgnore.Location = new System.Drawing.Point(514, 14);
            this.gpIgnore.Name = "gpIgnore";
            this.gpIgnore.Size = new System.Drawing.Size(88, 52);
            this.gpIgnore.TabIndex = 7;
            this.gpIgnore.TabStop = false;
            this.gpIgnore.Text = "Ignorer les n premières lignes";
            // 
            // numIgnoreLignes
            // 
            this.numIgnoreLignes.Location = new System.Drawing.Point(41, 28);
            this.numIgnoreLignes.Name = "numIgnoreLignes";
            this.numIgnoreLignes.Size = new System.Drawing.Size(42, 20);
            this.numIgnoreLignes.TabIndex = 0;
            // 
            // lblNbLignes
            // 
            this.lblNbLignes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblNbLignes.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNbLignes.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblNbLignes.Location = new System.Drawing.Point(14, 418);
            this.lblNbLignes.Name = "lblNbLignes";
            this.lblNbLignes.Size = new System.Drawing.Size(408, 14);
            this.lblNbLignes.TabIndex = 8;
            this.lblNbLignes.Text = "Nombre de lignes";
            // 
            // btnImporter
            // 
            this.btnImporter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImporter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImporter.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnImporter.Image = ((System.Drawing.Image)(resources.GetObject("btnImporter.Image")));
            this.btnImporter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImporter.Location = new System.Drawing.Point(717, 422);
            this.btnImporter.Name = "btnImporter";
            this.btnImporter.Size = new System.Drawing.Size(115, 53);
            this.btnImporter.TabIndex = 9;
            this.btnImporter.Text = "Importer    ";
            this.btnImporter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImporter.UseVisualStyleBackColor = true;
            this.btnImporter.Click += new System.EventHandler(this.btnImporter_Click);
            // 
            // btnPrevisualiser
            // 
            this.btnPrevisualiser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrevisualiser.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnPrevisualiser.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevisualiser.Image")));
            this.btnPrevisualiser.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrevisualiser.Location = new System.Drawing.Point(717, 19);
            this.btnPrevisualiser.Name = "btnPrevisualiser";
            this.btnPrevisualiser.Size = new System.Drawing.Size(115, 35);
            this.btnPrevisualiser.TabIndex = 3;
            this.btnPrevisualiser.Text = "Charger     ";
            this.btnPrevisualiser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrevisualiser.UseVisualStyleBackColor = true;
            this.btnPrevisualiser.Click += new System.EventHandler(this.btnPrevisualiser_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkUTF8);
            this.groupBox1.Location = new System.Drawing.Point(608, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(103, 52);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Encodage";
            // 
            // chkUTF8
            // 
            this.chkUTF8.AutoSize = true;
            this.chkUTF8.Location = new System.Drawing.Point(22, 23);
            this.chkUTF8.Name = "chkUTF8";
            this.chkUTF8.Size = new System.Drawing.Size(56, 17);
            this.chkUTF8.TabIndex = 0;
            this.chkUTF8.Text = "UTF-8";
            this.chkUTF8.UseVisualStyleBackColor = true;
            // 
            // chkFlush
            // 
            this.chkFlush.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkFlush.AutoSize = true;
            this.chkFlush.Location = new System.Drawing.Point(20, 41);
            this.chkFlush.Name = "chkFlush";
            this.chkFlush.Size = new System.Drawing.Size(146, 17);
            this.chkFlush.TabIndex = 12;
            this.chkFlush.Text = "Vider la base de données";
            this.chkFlush.UseVisualStyleBackColor = true;
            // 
            // prgBar
            // 
            this.prgBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgBar.Location = new System.Drawing.Point(17, 442);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(373, 20);
            this.prgBar.TabIndex = 13;
            // 
            // rdbColDesc
            // 
            this.rdbColDesc.AutoSize = true;
            this.rdbColDesc.Checked = true;
            this.rdbColDesc.ForeColor = System.Drawing.Color.Red;
            this.rdbColDesc.Location = new System.Drawing.Point(20, 15);
            this.rdbColDesc.Name = "rdbColDesc";
            this.rdbColDesc.Size = new System.Drawing.Size(91, 17);
            this.rdbColDesc.TabIndex = 14;
            this.rdbColDesc.TabStop = true;
            this.rdbColDesc.Text = "Définition cols";
            this.rdbColDesc.UseVisualStyleBackColor = true;
            // 
            // rdbColNom
            // 
            this.rdbColNom.AutoSize = true;
            this.rdbColNom.ForeColor = System.Drawing.Color.Red;
            this.rdbColNom.Location = new System.Drawing.Point(126, 15);
            this.rdbColNom.Name = "rdbColNom";
            this.rdbColNom.Size = new System.Drawing.Size(69, 17);
            this.rdbColNom.TabIndex = 15;
            this.rdbColNom.Text = "Nom cols";
            this.rdbColNom.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkDoublons);
            this.groupBox2.Controls.Add(this.rdbColDesc);
            this.groupBox2.Controls.Add(this.rdbColNom);
            this.groupBox2.Controls.Add(this.chkFlush);
            this.groupBox2.Location = new System.Drawing.Point(409, 417);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(284, 58);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Mode";
            // 
            // chkDoublons
            // 
            this.chkDoublons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDoublons.AutoSize = true;
            this.chkDoublons.Checked = true;
            this.chkDoublons.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDoublons.Location = new System.Drawing.Point(181, 41);
            this.chkDoublons.Name = "chkDoublons";
            this.chkDoublons.Size = new System.Drawing.Size(105, 17);
            this.chkDoublons.TabIndex = 16;
            this.chkDoublons.Text = "Ignorer doublons";
            this.chkDoublons.UseVisualStyleBackColor = true;
            // 
            // FrmImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(849, 481);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.prgBar);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnImporter);
            this.Controls.Add(this.lblNbLignes);
            this.Controls.Add(this.gpIgnore);
            this.Controls.Add(this.panelCols);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnPrevisualiser);
            this.Controls.Add(this.gpSeparateurs);
            this.Controls.Add(this.gpFichierImport);
            this.Name = "FrmImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import de données";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmImport_FormClosing);
            this.Load += new System.EventHandler(this.FrmImport_Load);
            this.gpFichierImport.ResumeLayout(false);
            this.gpFichierImport.PerformLayout();
            this.gpSeparateurs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).EndInit();
            this.panelCols.ResumeLayout(false);
            this.gpIgnore.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numIgnoreLignes)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox gpFichierImport;
        private System.Windows.Forms.Button btnChooseFile;
        private System.Windows.Forms.GroupBox gpSeparateurs;
        private System.Windows.Forms.ComboBox cmbSeparateur;
        private System.Windows.Forms.Button btnPrevisualiser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvPreview;
        private System.Windows.Forms.Panel panelCols;
        private System.Windows.Forms.GroupBox gpIgnore;
        private System.Windows.Forms.NumericUpDown numIgnoreLignes;
        private System.Windows.Forms.TextBox lblCheminFichier;
        private System.Windows.Forms.Label lblNbLignes;
        private System.Windows.Forms.Button btnImporter;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkUTF8;
        private System.Windows.Forms.CheckBox chkFlush;
        private System.Windows.Forms.ProgressBar prgBar;
        private System.Windows.Forms.RadioButton rdbColDesc;
        private System.Windows.Forms.RadioButton rdbColNom;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkDoublons;
    }
}
