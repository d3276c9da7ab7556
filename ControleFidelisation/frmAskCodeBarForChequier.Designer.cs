namespace ControleFidelisation
{
    partial class FrmAskCodeBarForChequier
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

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAskCodeBarForChequier));
            this.grpCodeBarre = new System.Windows.Forms.GroupBox();
            this.btCodeRetour = new System.Windows.Forms.Button();
            this.txtBadge = new System.Windows.Forms.TextBox();
            this.grpName = new System.Windows.Forms.GroupBox();
            this.pnlChequeVisu = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblChequeNum = new System.Windows.Forms.Label();
            this.lblIDClient = new System.Windows.Forms.Label();
            this.lblValeur = new System.Windows.Forms.Label();
            this.lblKdo = new System.Windows.Forms.Label();
            this.lblAttribueA = new System.Windows.Forms.Label();
            this.lblAlerte = new System.Windows.Forms.Label();
            this.dgvClient = new System.Windows.Forms.DataGridView();
            this.lblNom = new System.Windows.Forms.Label();
            this.txtNom = new System.Windows.Forms.TextBox();
            this.chkMultiCheques = new System.Windows.Forms.CheckBox();
            this.btExit = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ctlClavier = new ControleClavierAlphaSpace.ControleClavierAlpha();
            this.grpCodeBarre.SuspendLayout();
            this.grpName.SuspendLayout();
            this.pnlChequeVisu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClient)).BeginInit();
            this.SuspendLayout();
            // 
            // grpCodeBarre
            // 
            this.grpCodeBarre.Controls.Add(this.btCodeRetour);
            this.grpCodeBarre.Controls.Add(this.txtBadge);
            this.grpCodeBarre.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpCodeBarre.ForeColor = System.Drawing.Color.Red;
            this.grpCodeBarre.Location = new System.Drawing.Point(12, 12);
            this.grpCodeBarre.Name = "grpCodeBarre";
            this.grpCodeBarre.Size = new System.Drawing.Size(393, 72);
            this.grpCodeBarre.TabIndex = 0;
            this.grpCodeBarre.TabStop = false;
            this.grpCodeBarre.Text = "Saisie du badge";
            // 
            // btCodeRetour
            // 
            this.btCodeRetour.Image = ((System.Drawing.Image)(resources.GetObject("btCodeRetour.Image")));
            this.btCodeRetour.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btCodeRetour.Location = new System.Drawing.Point(287, 11);
            this.btCodeRetour.Name = "btCodeRetour";
            this.btCodeRetour.Size = new System.Drawing.Size(98, 55);
            this.btCodeRetour.TabIndex = 1;
            this.btCodeRetour.TabStop = false;
            this.btCodeRetour.Text = "Anonyme";
            this.btCodeRetour.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btCodeRetour, "Enregistrer le chèque dans le compte anonyme");
            this.btCodeRetour.UseVisualStyleBackColor = true;
            this.btCodeRetour.Click += new System.EventHandler(this.btCodeRetour_Click);
            // 
            // txtBadge
            // 
            this.txtBadge.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBadge.Location = new System.Drawing.Point(17, 23);
            this.txtBadge.MaxLength = 13;
            this.txtBadge.Name = "txtBadge";
            this.txtBadge.Size = new System.Drawing.Size(264, 38);
            this.txtBadge.TabIndex = 0;
            this.txtBadge.Enter += new System.EventHandler(this.txt_Enter);
            this.txtBadge.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBadge_KeyDown);
            // 
            // grpName
            // 
            this.grpName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpName.Controls.Add(this.dgvClient);
            this.grpName.Controls.Add(this.lblNom);
            this.grpName.Controls.Add(this.txtNom);
            this.grpName.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.grpName.Location = new System.Drawing.Point(12, 102);
            this.grpName.Name = "grpName";
            this.grpName.Size = new System.Drawing.Size(1064, 374);
            this.grpName.TabIndex = 1;
            this.grpName.TabStop = false;
            this.grpName.Text = "Rechercher par le nom";
            // 
            // pnlChequeVisu
            // 
            this.pnlChequeVisu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlChequeVisu.BackgroundImage")));
            this.pnlChequeVisu.Controls.Add(this.btnOK);
            this.pnlChequeVisu.Controls.Add(this.lblChequeNum);
            this.pnlChequeVisu.Controls.Add(this.lblIDClient);
            this.pnlChequeVisu.Controls.Add(this.lblValeur);
            this.pnlChequeVisu.Controls.Add(this.lblKdo);
            this.pnlChequeVisu.Controls.Add(this.lblAttribueA);
            this.pnlChequeVisu.Controls.Add(this.lblAlerte);
            this.pnlChequeVisu.Location = new System.Drawing.Point(371, 90);
            this.pnlChequeVisu.Name = "pnlChequeVisu";
            this.pnlChequeVisu.Size = new System.Drawing.Size(727, 271);
            this.pnlChequeVisu.TabIndex = 4;
            this.pnlChequeVisu.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.SkyBlue;
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.Location = new System.Drawing.Point(540, 202);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(99, 59);
            this.btnOK.TabIndex = 10;
            this.toolTip1.SetToolTip(this.btnOK, "Valider le chèque");
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblChequeNum
            // 
            this.lblChequeNum.BackColor = System.Drawing.Color.Transparent;
            this.lblChequeNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChequeNum.ForeColor = System.Drawing.Color.Black;
            this.lblChequeNum.Location = new System.Drawing.Point(365, 249);
            this.lblChequeNum.Name = "lblChequeNum";
            this.lblChequeNum.Size = new System.Drawing.Size(136, 17);
            this.lblChequeNum.TabIndex = 13;
            // 
            // lblIDClient
            // 
            this.lblIDClient.BackColor = System.Drawing.Color.Transparent;
            this.lblIDClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIDClient.ForeColor = System.Drawing.Color.Black;
            this.lblIDClient.Location = new System.Drawing.Point(261, 174);
            this.lblIDClient.Name = "lblIDClient";
            this.lblIDClient.Size = new System.Drawing.Size(136, 17);
            this.lblIDClient.TabIndex = 12;
            // 
            // lblValeur
            // 
            this.lblValeur.BackColor = System.Drawing.Color.White;
            this.lblValeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValeur.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblValeur.Location = new System.Drawing.Point(520, 118);
            this.lblValeur.Name = "lblValeur";
            this.lblValeur.Size = new System.Drawing.Size(149, 35);
            this.lblValeur.TabIndex = 11;
            this.lblValeur.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKdo
            // 
            this.lblKdo.BackColor = System.Drawing.Color.Transparent;
            this.lblKdo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKdo.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblKdo.Location = new System.Drawing.Point(81, 70);
            this.lblKdo.Name = "lblKdo";
            this.lblKdo.Size = new System.Drawing.Size(588, 31);
            this.lblKdo.TabIndex = 9;
            // 
            // lblAttribueA
            // 
            this.lblAttribueA.BackColor = System.Drawing.Color.Transparent;
            this.lblAttribueA.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAttribueA.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblAttribueA.Location = new System.Drawing.Point(45, 129);
            this.lblAttribueA.Name = "lblAttribueA";
            this.lblAttribueA.Size = new System.Drawing.Size(435, 24);
            this.lblAttribueA.TabIndex = 8;
            // 
            // lblAlerte
            // 
            this.lblAlerte.BackColor = System.Drawing.Color.Transparent;
            this.lblAlerte.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlerte.ForeColor = System.Drawing.Color.Red;
            this.lblAlerte.Location = new System.Drawing.Point(12, 8);
            this.lblAlerte.Name = "lblAlerte";
            this.lblAlerte.Size = new System.Drawing.Size(670, 48);
            this.lblAlerte.TabIndex = 14;
            this.lblAlerte.Text = "VALIDE";
            this.lblAlerte.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgvClient
            // 
            this.dgvClient.AllowUserToAddRows = false;
            this.dgvClient.AllowUserToDeleteRows = false;
            this.dgvClient.AllowUserToOrderColumns = true;
            this.dgvClient.AllowUserToResizeRows = false;
            this.dgvClient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvClient.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.dgvClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvClient.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvClient.Location = new System.Drawing.Point(12, 83);
            this.dgvClient.MultiSelect = false;
            this.dgvClient.Name = "dgvClient";
            this.dgvClient.ReadOnly = true;
            this.dgvClient.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvClient.Size = new System.Drawing.Size(1041, 285);
            this.dgvClient.TabIndex = 2;
            this.dgvClient.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvClient_CellMouseDoubleClick);
            // 
            // lblNom
            // 
            this.lblNom.AutoSize = true;
            this.lblNom.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNom.ForeColor = System.Drawing.Color.Green;
            this.lblNom.Location = new System.Drawing.Point(13, 33);
            this.lblNom.Name = "lblNom";
            this.lblNom.Size = new System.Drawing.Size(53, 24);
            this.lblNom.TabIndex = 1;
            this.lblNom.Text = "Nom";
            // 
            // txtNom
            // 
            this.txtNom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNom.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNom.Location = new System.Drawing.Point(73, 27);
            this.txtNom.MaxLength = 13;
            this.txtNom.Name = "txtNom";
            this.txtNom.Size = new System.Drawing.Size(584, 38);
            this.txtNom.TabIndex = 0;
            this.txtNom.Enter += new System.EventHandler(this.txt_Enter);
            this.txtNom.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNom_KeyUp);
            // 
            // chkMultiCheques
            // 
            this.chkMultiCheques.AutoSize = true;
            this.chkMultiCheques.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMultiCheques.Location = new System.Drawing.Point(438, 47);
            this.chkMultiCheques.Name = "chkMultiCheques";
            this.chkMultiCheques.Size = new System.Drawing.Size(265, 23);
            this.chkMultiCheques.TabIndex = 3;
            this.chkMultiCheques.Text = "Accepter les chèques multiples";
            this.chkMultiCheques.UseVisualStyleBackColor = true;
            this.chkMultiCheques.Visible = false;
            this.chkMultiCheques.CheckedChanged += new System.EventHandler(this.chkMultiCheques_CheckedChanged);
            // 
            // btExit
            // 
            this.btExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btExit.Image = global::ControleFidelisation.Properties.Resources.clear_all;
            this.btExit.Location = new System.Drawing.Point(994, 12);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(82, 71);
            this.btExit.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btExit, "Quitter la fenêtre");
            this.btExit.UseVisualStyleBackColor = true;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            // 
            // ctlClavier
            // 
            this.ctlClavier.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ctlClavier.BackGroundColorButtonsAlpha = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsControl = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsNumeric = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsSpecial = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorControlAlpha = System.Drawing.Color.WhiteSmoke;
            this.ctlClavier.BackGroundColorControlNumeric = System.Drawing.Color.WhiteSmoke;
            this.ctlClavier.DisplayZoneTexte = true;
            this.ctlClavier.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ctlClavier.ForeGroundColorButtonsAlpha = System.Drawing.Color.SteelBlue;
            this.ctlClavier.ForeGroundColorButtonsControl = System.Drawing.Color.SteelBlue;
            this.ctlClavier.ForeGroundColorButtonsNumeric = System.Drawing.Color.Navy;
            this.ctlClavier.ForeGroundColorButtonsSpecial = System.Drawing.Color.Navy;
            this.ctlClavier.isNumeric = false;
            this.ctlClavier.Location = new System.Drawing.Point(0, 482);
            this.ctlClavier.MaxLength = 32767;
            this.ctlClavier.Name = "ctlClavier";
            this.ctlClavier.Size = new System.Drawing.Size(1088, 278);
            this.ctlClavier.TabIndex = 4;
            this.ctlClavier.TabStop = false;
            this.ctlClavier.Value = "";
            this.ctlClavier.BoutonKey_Click += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonClickHandler(this.ctlAlpha_BoutonKey_Click);
            this.ctlClavier.BoutonKey_Move += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonMoveHandler(this.ctlAlpha_BoutonKey_Move);
            // 
            // FrmAskCodeBarForChequier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btExit;
            this.ClientSize = new System.Drawing.Size(1088, 760);
            this.Controls.Add(this.pnlChequeVisu);
            this.Controls.Add(this.ctlClavier);
            this.Controls.Add(this.chkMultiCheques);
            this.Controls.Add(this.btExit);
            this.Controls.Add(this.grpName);
            this.Controls.Add(this.grpCodeBarre);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAskCodeBarForChequier";
            this.Text = "Saisie de chèque cadeau";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAskCodeBarForChequier_FormClosing);
            this.Load += new System.EventHandler(this.FrmAskCodeBarForChequier_Load);
            this.grpCodeBarre.ResumeLayout(false);
            this.grpCodeBarre.PerformLayout();
            this.grpName.ResumeLayout(false);
            this.grpName.PerformLayout();
            this.pnlChequeVisu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvClient)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpCodeBarre;
        private System.Windows.Forms.TextBox txtBadge;
        private System.Windows.Forms.GroupBox grpName;
        private System.Windows.Forms.Label lblNom;
        private System.Windows.Forms.TextBox txtNom;
        private System.Windows.Forms.Button btExit;
        private System.Windows.Forms.DataGridView dgvClient;
        private System.Windows.Forms.CheckBox chkMultiCheques;
        private System.Windows.Forms.Panel pnlChequeVisu;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblChequeNum;
        private System.Windows.Forms.Label lblIDClient;
        private System.Windows.Forms.Label lblValeur;
        private System.Windows.Forms.Label lblKdo;
        private System.Windows.Forms.Label lblAttribueA;
        private System.Windows.Forms.Label lblAlerte;
        private System.Windows.Forms.Button btCodeRetour;
        private System.Windows.Forms.ToolTip toolTip1;
        private ControleClavierAlphaSpace.ControleClavierAlpha ctlClavier;
    }
}
