namespace ControleFidelisation
{
    partial class FrmChequeVisu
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblAttribueA = new System.Windows.Forms.Label();
            this.lblKdo = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblValeur = new System.Windows.Forms.Label();
            this.lblIDClient = new System.Windows.Forms.Label();
            this.lblChequeNum = new System.Windows.Forms.Label();
            this.lblAlerte = new System.Windows.Forms.Label();
            this.pnlSaisieBadge = new System.Windows.Forms.Panel();
            this.grpTypeCheque = new System.Windows.Forms.GroupBox();
            this.rdnAnniv = new System.Windows.Forms.RadioButton();
            this.rdbFidel = new System.Windows.Forms.RadioButton();
            this.pnlScanCode = new System.Windows.Forms.Panel();
            this.txtBadge = new System.Windows.Forms.TextBox();
            this.pb_badge = new System.Windows.Forms.PictureBox();
            this.lblBadge = new System.Windows.Forms.Label();
            this.pnlCont = new System.Windows.Forms.Panel();
            this.btQuit = new System.Windows.Forms.Button();
            this.ctlClavier = new ControleClavierAlphaSpace.ControleClavierAlpha();
            this.lblTitre = new System.Windows.Forms.Label();
            this.pnlSaisieBadge.SuspendLayout();
            this.grpTypeCheque.SuspendLayout();
            this.pnlScanCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_badge)).BeginInit();
            this.pnlCont.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAttribueA
            // 
            this.lblAttribueA.BackColor = System.Drawing.Color.Transparent;
            this.lblAttribueA.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAttribueA.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblAttribueA.Location = new System.Drawing.Point(45, 130);
            this.lblAttribueA.Name = "lblAttribueA";
            this.lblAttribueA.Size = new System.Drawing.Size(435, 24);
            this.lblAttribueA.TabIndex = 1;
            // 
            // lblKdo
            // 
            this.lblKdo.BackColor = System.Drawing.Color.Transparent;
            this.lblKdo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKdo.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblKdo.Location = new System.Drawing.Point(81, 71);
            this.lblKdo.Name = "lblKdo";
            this.lblKdo.Size = new System.Drawing.Size(588, 31);
            this.lblKdo.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Image = global::ControleFidelisation.Properties.Resources.dialog_ok;
            this.btnOK.Location = new System.Drawing.Point(540, 203);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(99, 59);
            this.btnOK.TabIndex = 3;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblValeur
            // 
            this.lblValeur.BackColor = System.Drawing.Color.White;
            this.lblValeur.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValeur.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblValeur.Location = new System.Drawing.Point(520, 119);
            this.lblValeur.Name = "lblValeur";
            this.lblValeur.Size = new System.Drawing.Size(149, 35);
            this.lblValeur.TabIndex = 4;
            this.lblValeur.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIDClient
            // 
            this.lblIDClient.BackColor = System.Drawing.Color.Transparent;
            this.lblIDClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIDClient.ForeColor = System.Drawing.Color.Black;
            this.lblIDClient.Location = new System.Drawing.Point(261, 175);
            this.lblIDClient.Name = "lblIDClient";
            this.lblIDClient.Size = new System.Drawing.Size(136, 17);
            this.lblIDClient.TabIndex = 5;
            // 
            // lblChequeNum
            // 
            this.lblChequeNum.BackColor = System.Drawing.Color.Transparent;
            this.lblChequeNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChequeNum.ForeColor = System.Drawing.Color.Black;
            this.lblChequeNum.Location = new System.Drawing.Point(365, 250);
            this.lblChequeNum.Name = "lblChequeNum";
            this.lblChequeNum.Size = new System.Drawing.Size(136, 17);
            this.lblChequeNum.TabIndex = 6;
            // 
            // lblAlerte
            // 
            this.lblAlerte.BackColor = System.Drawing.Color.Transparent;
            this.lblAlerte.Font = new System.Drawing.Font("Arial", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAlerte.ForeColor = System.Drawing.Color.Red;
            this.lblAlerte.Location = new System.Drawing.Point(12, 9);
            this.lblAlerte.Name = "lblAlerte";
            this.lblAlerte.Size = new System.Drawing.Size(670, 48);
            this.lblAlerte.TabIndex = 7;
            this.lblAlerte.Text = "VALIDE";
            this.lblAlerte.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlSaisieBadge
            // 
            this.pnlSaisieBadge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSaisieBadge.Controls.Add(this.grpTypeCheque);
            this.pnlSaisieBadge.Controls.Add(this.pnlScanCode);
            this.pnlSaisieBadge.Controls.Add(this.lblBadge);
            this.pnlSaisieBadge.Location = new System.Drawing.Point(12, 157);
            this.pnlSaisieBadge.Name = "pnlSaisieBadge";
            this.pnlSaisieBadge.Size = new System.Drawing.Size(468, 107);
            this.pnlSaisieBadge.TabIndex = 8;
            // 
            // grpTypeCheque
            // 
            this.grpTypeCheque.Controls.Add(this.rdnAnniv);
            this.grpTypeCheque.Controls.Add(this.rdbFidel);
            this.grpTypeCheque.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpTypeCheque.ForeColor = System.Drawing.Color.Navy;
            this.grpTypeCheque.Location = new System.Drawing.Point(6, 14);
            this.grpTypeCheque.Name = "grpTypeCheque";
            this.grpTypeCheque.Size = new System.Drawing.Size(172, 82);
            this.grpTypeCheque.TabIndex = 29;
            this.grpTypeCheque.TabStop = false;
            this.grpTypeCheque.Text = "Type de chèque";
            // 
            // rdnAnniv
            // 
            this.rdnAnniv.AutoSize = true;
            this.rdnAnniv.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdnAnniv.ForeColor = System.Drawing.Color.Maroon;
            this.rdnAnniv.Location = new System.Drawing.Point(20, 59);
            this.rdnAnniv.Name = "rdnAnniv";
            this.rdnAnniv.Size = new System.Drawing.Size(98, 20);
            this.rdnAnniv.TabIndex = 1;
            this.rdnAnniv.Text = "Aniversaire";
            this.rdnAnniv.UseVisualStyleBackColor = true;
            this.rdnAnniv.CheckedChanged += new System.EventHandler(this.rdbFidel_CheckedChanged);
            // 
            // rdbFidel
            // 
            this.rdbFidel.AutoSize = true;
            this.rdbFidel.Checked = true;
            this.rdbFidel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbFidel.ForeColor = System.Drawing.Color.Maroon;
            this.rdbFidel.Location = new System.Drawing.Point(20, 26);
            this.rdbFidel.Name = "rdbFidel";
            this.rdbFidel.Size = new System.Drawing.Size(74, 20);
            this.rdbFidel.TabIndex = 0;
            this.rdbFidel.TabStop = true;
            this.rdbFidel.Text = "Fidélité";
            this.rdbFidel.UseVisualStyleBackColor = true;
            this.rdbFidel.CheckedChanged += new System.EventHandler(this.rdbFidel_CheckedChanged);
            // 
            // pnlScanCode
            // 
            this.pnlScanCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlScanCode.BackColor = System.Drawing.Color.Transparent;
            this.pnlScanCode.Controls.Add(this.txtBadge);
            this.pnlScanCode.Controls.Add(this.pb_badge);
            this.pnlScanCode.Location = new System.Drawing.Point(184, 60);
            this.pnlScanCode.Name = "pnlScanCode";
            this.pnlScanCode.Size = new System.Drawing.Size(269, 38);
            this.pnlScanCode.TabIndex = 28;
            // 
            // txtBadge
            // 
            this.txtBadge.AcceptsReturn = true;
            this.txtBadge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBadge.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBadge.ForeColor = System.Drawing.Color.SteelBlue;
            this.txtBadge.Location = new System.Drawing.Point(46, 5);
            this.txtBadge.Name = "txtBadge";
            this.txtBadge.Size = new System.Drawing.Size(209, 27);
            this.txtBadge.TabIndex = 0;
            this.txtBadge.Enter += new System.EventHandler(this.txtBadge_Enter);
            this.txtBadge.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBadge_KeyUp);
            this.txtBadge.Leave += new System.EventHandler(this.txtBadge_Leave);
            // 
            // pb_badge
            // 
            this.pb_badge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_badge.BackColor = System.Drawing.Color.Transparent;
            this.pb_badge.Image = global::ControleFidelisation.Properties.Resources.CodeBarre;
            this.pb_badge.Location = new System.Drawing.Point(13, 6);
            this.pb_badge.Name = "pb_badge";
            this.pb_badge.Size = new System.Drawing.Size(27, 26);
            this.pb_badge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_badge.TabIndex = 2;
            this.pb_badge.TabStop = false;
            // 
            // lblBadge
            // 
            this.lblBadge.BackColor = System.Drawing.Color.PowderBlue;
            this.lblBadge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBadge.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBadge.ForeColor = System.Drawing.Color.Navy;
            this.lblBadge.Location = new System.Drawing.Point(197, 6);
            this.lblBadge.Name = "lblBadge";
            this.lblBadge.Padding = new System.Windows.Forms.Padding(3);
            this.lblBadge.Size = new System.Drawing.Size(242, 41);
            this.lblBadge.TabIndex = 0;
            this.lblBadge.Text = "Scannez le badge du client ici\r\nou entrez le nom";
            this.lblBadge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlCont
            // 
            this.pnlCont.BackgroundImage = global::ControleFidelisation.Properties.Resources.cheque;
            this.pnlCont.Controls.Add(this.lblAlerte);
            this.pnlCont.Controls.Add(this.pnlSaisieBadge);
            this.pnlCont.Controls.Add(this.lblAttribueA);
            this.pnlCont.Controls.Add(this.btnOK);
            this.pnlCont.Controls.Add(this.lblKdo);
            this.pnlCont.Controls.Add(this.lblChequeNum);
            this.pnlCont.Controls.Add(this.lblValeur);
            this.pnlCont.Controls.Add(this.lblIDClient);
            this.pnlCont.Location = new System.Drawing.Point(38, 89);
            this.pnlCont.Name = "pnlCont";
            this.pnlCont.Size = new System.Drawing.Size(704, 267);
            this.pnlCont.TabIndex = 9;
            // 
            // btQuit
            // 
            this.btQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btQuit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btQuit.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btQuit.ForeColor = System.Drawing.Color.Green;
            this.btQuit.Image = global::ControleFidelisation.Properties.Resources.clear_all1;
            this.btQuit.Location = new System.Drawing.Point(1057, 12);
            this.btQuit.Name = "btQuit";
            this.btQuit.Size = new System.Drawing.Size(67, 60);
            this.btQuit.TabIndex = 104;
            this.btQuit.Tag = "CLEAR";
            this.btQuit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btQuit.UseVisualStyleBackColor = true;
            this.btQuit.Click += new System.EventHandler(this.btQuit_Click);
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
            this.ctlClavier.Location = new System.Drawing.Point(0, 446);
            this.ctlClavier.MaxLength = 32767;
            this.ctlClavier.Name = "ctlClavier";
            this.ctlClavier.Size = new System.Drawing.Size(1136, 265);
            this.ctlClavier.TabIndex = 105;
            this.ctlClavier.TabStop = false;
            this.ctlClavier.Value = "";
            this.ctlClavier.BoutonKey_Click += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonClickHandler(this.ctlClavier_BoutonKey_Click);
            this.ctlClavier.BoutonKey_Move += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonMoveHandler(this.ctlClavier_BoutonKey_Move);
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Location = new System.Drawing.Point(12, 430);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(38, 13);
            this.lblTitre.TabIndex = 118;
            this.lblTitre.Text = "lblTitre";
            // 
            // FrmChequeVisu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1136, 711);
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.ctlClavier);
            this.Controls.Add(this.btQuit);
            this.Controls.Add(this.pnlCont);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmChequeVisu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.FrmChequeVisu_Activated);
            this.Load += new System.EventHandler(this.FrmChequeVisu_Load);
            this.pnlSaisieBadge.ResumeLayout(false);
            this.grpTypeCheque.ResumeLayout(false);
            this.grpTypeCheque.PerformLayout();
            this.pnlScanCode.ResumeLayout(false);
            this.pnlScanCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_badge)).EndInit();
            this.pnlCont.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblAttribueA;
        private System.Windows.Forms.Label lblKdo;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblValeur;
        private System.Windows.Forms.Label lblIDClient;
        private System.Windows.Forms.Label lblChequeNum;
        private System.Windows.Forms.Label lblAlerte;
        private System.Windows.Forms.Panel pnlSaisieBadge;
        private System.Windows.Forms.Label lblBadge;
        private System.Windows.Forms.Panel pnlScanCode;
        private System.Windows.Forms.TextBox txtBadge;
        private System.Windows.Forms.PictureBox pb_badge;
        private System.Windows.Forms.GroupBox grpTypeCheque;
        private System.Windows.Forms.RadioButton rdnAnniv;
        private System.Windows.Forms.RadioButton rdbFidel;
        private System.Windows.Forms.Panel pnlCont;
        private System.Windows.Forms.Button btQuit;
        private ControleClavierAlphaSpace.ControleClavierAlpha ctlClavier;
        private System.Windows.Forms.Label lblTitre;
    }
}
