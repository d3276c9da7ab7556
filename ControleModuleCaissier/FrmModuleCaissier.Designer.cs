namespace ControleModuleCaissier
{
    partial class FrmModuleCaissier
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmModuleCaissier));
            this.ctlClavier = new ControleClavierAlphaSpace.ControleClavierAlpha();
            this.tmrMessToWo = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRechBadge = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btCreaClient = new System.Windows.Forms.Button();
            this.pnlCont = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picLogin = new System.Windows.Forms.PictureBox();
            this.ctlFicheClient = new ControleFicheClient.ControleFicheClient();
            this.btQuit = new System.Windows.Forms.Button();
            this.ctlMessageBox = new ControleMessageBox.ControleMessageBox();
            this.ctlFidelisation = new ControleFidelisation.ControleFidelisation();
            this.ctlSaisieBorne = new ControleSaisieBorne.ControleSaisieBorne();
            this.lblTitre = new System.Windows.Forms.Label();
            this.pnlCont.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogin)).BeginInit();
            this.SuspendLayout();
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
            this.ctlClavier.ForeGroundColorButtonsAlpha = System.Drawing.Color.SteelBlue;
            this.ctlClavier.ForeGroundColorButtonsControl = System.Drawing.Color.SteelBlue;
            this.ctlClavier.ForeGroundColorButtonsNumeric = System.Drawing.Color.Navy;
            this.ctlClavier.ForeGroundColorButtonsSpecial = System.Drawing.Color.Navy;
            this.ctlClavier.isNumeric = false;
            this.ctlClavier.Location = new System.Drawing.Point(0, 576);
            this.ctlClavier.MaxLength = 32767;
            this.ctlClavier.Name = "ctlClavier";
            this.ctlClavier.Size = new System.Drawing.Size(1041, 265);
            this.ctlClavier.TabIndex = 6;
            this.ctlClavier.TabStop = false;
            this.ctlClavier.Value = "";
            this.ctlClavier.BoutonKey_Click += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonClickHandler(this.ctlClavier_BoutonKey_Click);
            this.ctlClavier.BoutonKey_Move += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonMoveHandler(this.ctlClavier_BoutonKey_Move);
            // 
            // tmrMessToWo
            // 
            this.tmrMessToWo.Interval = 60000;
            this.tmrMessToWo.Tick += new System.EventHandler(this.tmrMessToWo_Tick);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial Rounded MT Bold", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(144, 123);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(307, 27);
            this.label2.TabIndex = 1;
            this.label2.Text = "MODE FIDELISATION";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(155, 206);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(284, 20);
            this.label4.TabIndex = 3;
            this.label4.Text = "SCAN TOUS LES CODE-BARRES";
            // 
            // txtRechBadge
            // 
            this.txtRechBadge.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRechBadge.Location = new System.Drawing.Point(9, 9);
            this.txtRechBadge.Name = "txtRechBadge";
            this.txtRechBadge.Size = new System.Drawing.Size(413, 47);
            this.txtRechBadge.TabIndex = 0;
            this.txtRechBadge.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtRechBadge.Enter += new System.EventHandler(this.txtIdent_Enter);
            this.txtRechBadge.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRechBadge_KeyDown);
            this.txtRechBadge.Leave += new System.EventHandler(this.txtRechNom_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(129, 297);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(343, 20);
            this.label1.TabIndex = 105;
            this.label1.Text = "RECHERCHER UN CLIENT PAR LE NOM";
            // 
            // btCreaClient
            // 
            this.btCreaClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCreaClient.BackColor = System.Drawing.Color.Gray;
            this.btCreaClient.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btCreaClient.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btCreaClient.ForeColor = System.Drawing.Color.White;
            this.btCreaClient.Location = new System.Drawing.Point(168, 371);
            this.btCreaClient.Name = "btCreaClient";
            this.btCreaClient.Size = new System.Drawing.Size(290, 78);
            this.btCreaClient.TabIndex = 106;
            this.btCreaClient.Tag = "CLEAR";
            this.btCreaClient.Text = "CREATION DIRECTE NOUVEAU CLIENT";
            this.btCreaClient.UseVisualStyleBackColor = false;
            this.btCreaClient.Click += new System.EventHandler(this.btCreaClient_Click);
            // 
            // pnlCont
            // 
            this.pnlCont.BackColor = System.Drawing.Color.White;
            this.pnlCont.Controls.Add(this.panel1);
            this.pnlCont.Controls.Add(this.picLogin);
            this.pnlCont.Controls.Add(this.btCreaClient);
            this.pnlCont.Controls.Add(this.label1);
            this.pnlCont.Controls.Add(this.label2);
            this.pnlCont.Controls.Add(this.label4);
            this.pnlCont.Location = new System.Drawing.Point(0, 28);
            this.pnlCont.Name = "pnlCont";
            this.pnlCont.Size = new System.Drawing.Size(603, 494);
            this.pnlCont.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.Controls.Add(this.txtRechBadge);
            this.panel1.Location = new System.Drawing.Point(81, 229);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(433, 65);
            this.panel1.TabIndex = 0;
            // 
            // picLogin
            // 
            this.picLogin.Image = global::ControleModuleCaissier.Properties.Resources.Lanlerix;
            this.picLogin.Location = new System.Drawing.Point(157, 17);
            this.picLogin.Name = "picLogin";
            this.picLogin.Size = new System.Drawing.Size(284, 107);
            this.picLogin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLogin.TabIndex = 109;
            this.picLogin.TabStop = false;
            this.picLogin.DoubleClick += new System.EventHandler(this.picLogin_Click);
            // 
            // ctlFicheClient
            // 
            this.ctlFicheClient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlFicheClient.Location = new System.Drawing.Point(684, 107);
            this.ctlFicheClient.Name = "ctlFicheClient";
            this.ctlFicheClient.Size = new System.Drawing.Size(148, 45);
            this.ctlFicheClient.TabIndex = 112;
            this.ctlFicheClient.Visible = false;
            // 
            // btQuit
            // 
            this.btQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btQuit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btQuit.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btQuit.ForeColor = System.Drawing.Color.Green;
            this.btQuit.Image = global::ControleModuleCaissier.Properties.Resources.clear_all;
            this.btQuit.Location = new System.Drawing.Point(968, 3);
            this.btQuit.Name = "btQuit";
            this.btQuit.Size = new System.Drawing.Size(67, 60);
            this.btQuit.TabIndex = 103;
            this.btQuit.Tag = "CLEAR";
            this.btQuit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btQuit.UseVisualStyleBackColor = true;
            this.btQuit.Click += new System.EventHandler(this.btQuit_Click);
            // 
            // ctlMessageBox
            // 
            this.ctlMessageBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlMessageBox.Location = new System.Drawing.Point(684, 45);
            this.ctlMessageBox.Name = "ctlMessageBox";
            this.ctlMessageBox.Size = new System.Drawing.Size(148, 50);
            this.ctlMessageBox.TabIndex = 113;
            this.ctlMessageBox.Visible = false;
            // 
            // ctlFidelisation
            // 
            this.ctlFidelisation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlFidelisation.Location = new System.Drawing.Point(684, 167);
            this.ctlFidelisation.Name = "ctlFidelisation";
            this.ctlFidelisation.Size = new System.Drawing.Size(148, 80);
            this.ctlFidelisation.TabIndex = 114;
            this.ctlFidelisation.Visible = false;
            // 
            // ctlSaisieBorne
            // 
            this.ctlSaisieBorne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlSaisieBorne.Location = new System.Drawing.Point(684, 260);
            this.ctlSaisieBorne.Name = "ctlSaisieBorne";
            this.ctlSaisieBorne.Size = new System.Drawing.Size(148, 68);
            this.ctlSaisieBorne.TabIndex = 115;
            this.ctlSaisieBorne.Visible = false;
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Location = new System.Drawing.Point(12, 560);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(38, 13);
            this.lblTitre.TabIndex = 117;
            this.lblTitre.Text = "lblTitre";
            // 
            // FrmModuleCaissier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1041, 841);
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.ctlSaisieBorne);
            this.Controls.Add(this.ctlFidelisation);
            this.Controls.Add(this.ctlMessageBox);
            this.Controls.Add(this.pnlCont);
            this.Controls.Add(this.ctlFicheClient);
            this.Controls.Add(this.btQuit);
            this.Controls.Add(this.ctlClavier);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmModuleCaissier";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WeaponOffice - Module Caissier";
            this.MaximumSizeChanged += new System.EventHandler(this.FrmModuleCaissier_Resize);
            this.MinimumSizeChanged += new System.EventHandler(this.FrmModuleCaissier_Resize);
            this.Activated += new System.EventHandler(this.FrmModuleCaissier_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmModuleCaissier_FormClosing);
            this.Load += new System.EventHandler(this.FrmModuleCaissier_Load);
            this.Resize += new System.EventHandler(this.FrmModuleCaissier_Resize);
            this.pnlCont.ResumeLayout(false);
            this.pnlCont.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ControleClavierAlphaSpace.ControleClavierAlpha ctlClavier;
        private System.Windows.Forms.Button btQuit;
        private System.Windows.Forms.Button btCreaClient;
        private System.Windows.Forms.Timer tmrMessToWo;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox picLogin;
        private System.Windows.Forms.Panel pnlCont;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtRechBadge;
        private ControleFicheClient.ControleFicheClient ctlFicheClient;
        private ControleMessageBox.ControleMessageBox ctlMessageBox;
        private ControleFidelisation.ControleFidelisation ctlFidelisation;
        private System.Windows.Forms.Label lblTitre;
        private ControleSaisieBorne.ControleSaisieBorne ctlSaisieBorne;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
    }
}
