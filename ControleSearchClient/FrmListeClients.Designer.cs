namespace ControleSearchClient
{
    partial class FrmListeClients
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btFiltres = new System.Windows.Forms.Button();
            this.pnlCont = new System.Windows.Forms.Panel();
            this.btShowClavier = new System.Windows.Forms.Button();
            this.lblRechClient = new System.Windows.Forms.Label();
            this.txtRechClient = new System.Windows.Forms.TextBox();
            this.btTousLesClients = new System.Windows.Forms.Button();
            this.btQuit = new System.Windows.Forms.Button();
            this.dgvListeClients = new System.Windows.Forms.DataGridView();
            this.ctxLstClients = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cboFiltres = new System.Windows.Forms.ComboBox();
            this.lblNbClients = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ctlClavier = new ControleClavierAlphaSpace.ControleClavierAlpha();
            this.pnlCont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListeClients)).BeginInit();
            this.ctxLstClients.SuspendLayout();
            this.SuspendLayout();
            // 
            // btFiltres
            // 
            this.btFiltres.BackColor = System.Drawing.Color.DarkGray;
            this.btFiltres.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btFiltres.ForeColor = System.Drawing.Color.White;
            this.btFiltres.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btFiltres.Location = new System.Drawing.Point(659, 6);
            this.btFiltres.Name = "btFiltres";
            this.btFiltres.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.btFiltres.Size = new System.Drawing.Size(131, 30);
            this.btFiltres.TabIndex = 139;
            this.btFiltres.Text = " FILTRES";
            this.toolTip1.SetToolTip(this.btFiltres, "Gérer les filtres");
            this.btFiltres.UseVisualStyleBackColor = false;
            this.btFiltres.Click += new System.EventHandler(this.btFiltres_Click);
            // 
            // pnlCont
            // 
            this.pnlCont.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCont.Controls.Add(this.btShowClavier);
            this.pnlCont.Controls.Add(this.lblRechClient);
            this.pnlCont.Controls.Add(this.txtRechClient);
            this.pnlCont.Controls.Add(this.btTousLesClients);
            this.pnlCont.Controls.Add(this.btQuit);
            this.pnlCont.Controls.Add(this.dgvListeClients);
            this.pnlCont.Controls.Add(this.cboFiltres);
            this.pnlCont.Controls.Add(this.btFiltres);
            this.pnlCont.Controls.Add(this.lblNbClients);
            this.pnlCont.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCont.Location = new System.Drawing.Point(0, 0);
            this.pnlCont.Name = "pnlCont";
            this.pnlCont.Size = new System.Drawing.Size(1200, 344);
            this.pnlCont.TabIndex = 140;
            // 
            // btShowClavier
            // 
            this.btShowClavier.BackColor = System.Drawing.Color.Transparent;
            this.btShowClavier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btShowClavier.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btShowClavier.ForeColor = System.Drawing.Color.White;
            this.btShowClavier.Image = global::ControleSearchClient.Properties.Resources.Clavier_ON;
            this.btShowClavier.Location = new System.Drawing.Point(812, 6);
            this.btShowClavier.Name = "btShowClavier";
            this.btShowClavier.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.btShowClavier.Size = new System.Drawing.Size(122, 65);
            this.btShowClavier.TabIndex = 146;
            this.toolTip1.SetToolTip(this.btShowClavier, "Afficher / Cacher le clavier");
            this.btShowClavier.UseVisualStyleBackColor = false;
            this.btShowClavier.Click += new System.EventHandler(this.btShowClavier_Click);
            // 
            // lblRechClient
            // 
            this.lblRechClient.AutoSize = true;
            this.lblRechClient.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRechClient.Location = new System.Drawing.Point(164, 47);
            this.lblRechClient.Name = "lblRechClient";
            this.lblRechClient.Size = new System.Drawing.Size(41, 18);
            this.lblRechClient.TabIndex = 145;
            this.lblRechClient.Text = "Nom";
            // 
            // txtRechClient
            // 
            this.txtRechClient.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRechClient.Location = new System.Drawing.Point(208, 41);
            this.txtRechClient.Name = "txtRechClient";
            this.txtRechClient.Size = new System.Drawing.Size(355, 29);
            this.txtRechClient.TabIndex = 144;
            this.toolTip1.SetToolTip(this.txtRechClient, "Recherche des clients par le nom");
            this.txtRechClient.Click += new System.EventHandler(this.txt_Click);
            this.txtRechClient.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtRechClient.Enter += new System.EventHandler(this.txt_Enter);
            this.txtRechClient.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtRechClient_KeyUp);
            this.txtRechClient.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // btTousLesClients
            // 
            this.btTousLesClients.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btTousLesClients.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btTousLesClients.ForeColor = System.Drawing.Color.White;
            this.btTousLesClients.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btTousLesClients.Location = new System.Drawing.Point(8, 3);
            this.btTousLesClients.Name = "btTousLesClients";
            this.btTousLesClients.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.btTousLesClients.Size = new System.Drawing.Size(150, 68);
            this.btTousLesClients.TabIndex = 142;
            this.btTousLesClients.Text = "TOUS LES CLIENTS";
            this.toolTip1.SetToolTip(this.btTousLesClients, "Lister tous les clients");
            this.btTousLesClients.UseVisualStyleBackColor = false;
            this.btTousLesClients.Click += new System.EventHandler(this.btTousLesClients_click);
            // 
            // btQuit
            // 
            this.btQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btQuit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btQuit.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btQuit.ForeColor = System.Drawing.Color.Green;
            this.btQuit.Image = global::ControleSearchClient.Properties.Resources.clear_all;
            this.btQuit.Location = new System.Drawing.Point(1124, 6);
            this.btQuit.Name = "btQuit";
            this.btQuit.Size = new System.Drawing.Size(73, 64);
            this.btQuit.TabIndex = 141;
            this.btQuit.Tag = "CLEAR";
            this.btQuit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btQuit.UseVisualStyleBackColor = true;
            this.btQuit.Click += new System.EventHandler(this.btQuit_Click);
            // 
            // dgvListeClients
            // 
            this.dgvListeClients.AllowUserToAddRows = false;
            this.dgvListeClients.AllowUserToDeleteRows = false;
            this.dgvListeClients.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvListeClients.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvListeClients.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvListeClients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListeClients.ContextMenuStrip = this.ctxLstClients;
            this.dgvListeClients.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvListeClients.Location = new System.Drawing.Point(8, 76);
            this.dgvListeClients.Name = "dgvListeClients";
            this.dgvListeClients.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvListeClients.Size = new System.Drawing.Size(1184, 258);
            this.dgvListeClients.TabIndex = 141;
            this.dgvListeClients.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvListeClients_CellDoubleClick);
            // 
            // ctxLstClients
            // 
            this.ctxLstClients.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDelete});
            this.ctxLstClients.Name = "ctxLstClients";
            this.ctxLstClients.Size = new System.Drawing.Size(130, 26);
            // 
            // tsmDelete
            // 
            this.tsmDelete.Name = "tsmDelete";
            this.tsmDelete.Size = new System.Drawing.Size(129, 22);
            this.tsmDelete.Text = "Supprimer";
            this.tsmDelete.Click += new System.EventHandler(this.tsmDelete_Click);
            // 
            // cboFiltres
            // 
            this.cboFiltres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFiltres.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboFiltres.FormattingEnabled = true;
            this.cboFiltres.Location = new System.Drawing.Point(164, 6);
            this.cboFiltres.Name = "cboFiltres";
            this.cboFiltres.Size = new System.Drawing.Size(399, 30);
            this.cboFiltres.TabIndex = 140;
            this.cboFiltres.SelectedIndexChanged += new System.EventHandler(this.cboFiltres_SelectedIndexChanged);
            // 
            // lblNbClients
            // 
            this.lblNbClients.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNbClients.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblNbClients.Location = new System.Drawing.Point(495, 41);
            this.lblNbClients.Name = "lblNbClients";
            this.lblNbClients.Size = new System.Drawing.Size(311, 33);
            this.lblNbClients.TabIndex = 143;
            this.lblNbClients.Text = "NB clients :";
            this.lblNbClients.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctlClavier
            // 
            this.ctlClavier.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ctlClavier.BackGroundColorButtonsAlpha = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsControl = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsNumeric = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsSpecial = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorControlAlpha = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorControlNumeric = System.Drawing.Color.Gainsboro;
            this.ctlClavier.DisplayZoneTexte = true;
            this.ctlClavier.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ctlClavier.ForeGroundColorButtonsAlpha = System.Drawing.Color.White;
            this.ctlClavier.ForeGroundColorButtonsControl = System.Drawing.Color.White;
            this.ctlClavier.ForeGroundColorButtonsNumeric = System.Drawing.Color.White;
            this.ctlClavier.ForeGroundColorButtonsSpecial = System.Drawing.Color.White;
            this.ctlClavier.isNumeric = false;
            this.ctlClavier.Location = new System.Drawing.Point(0, 341);
            this.ctlClavier.MaxLength = 32767;
            this.ctlClavier.Name = "ctlClavier";
            this.ctlClavier.Size = new System.Drawing.Size(1200, 259);
            this.ctlClavier.TabIndex = 141;
            this.ctlClavier.TabStop = false;
            this.ctlClavier.Value = "";
            this.ctlClavier.BoutonKey_Click += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonClickHandler(this.controleClavierAlpha1_BoutonKey_Click);
            this.ctlClavier.BoutonKey_Move += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonMoveHandler(this.controleClavierAlpha1_BoutonKey_Move);
            // 
            // FrmListeClients
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 600);
            this.Controls.Add(this.ctlClavier);
            this.Controls.Add(this.pnlCont);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmListeClients";
            this.Text = "gestion des clients";
            this.MaximumSizeChanged += new System.EventHandler(this.FrmListeClients_Resize);
            this.MinimumSizeChanged += new System.EventHandler(this.FrmListeClients_Resize);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmListeClients_FormClosing);
            this.Load += new System.EventHandler(this.FrmListeClients_Load);
            this.Resize += new System.EventHandler(this.FrmListeClients_Resize);
            this.pnlCont.ResumeLayout(false);
            this.pnlCont.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListeClients)).EndInit();
            this.ctxLstClients.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btFiltres;
        private System.Windows.Forms.Panel pnlCont;
        private System.Windows.Forms.Button btQuit;
        private System.Windows.Forms.DataGridView dgvListeClients;
        private System.Windows.Forms.ComboBox cboFiltres;
        private System.Windows.Forms.Button btTousLesClients;
        private System.Windows.Forms.Label lblNbClients;
        private System.Windows.Forms.ContextMenuStrip ctxLstClients;
        private System.Windows.Forms.ToolStripMenuItem tsmDelete;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblRechClient;
        private System.Windows.Forms.TextBox txtRechClient;
        private ControleClavierAlphaSpace.ControleClavierAlpha ctlClavier;
        private System.Windows.Forms.Button btShowClavier;

    }
}
