namespace telroNor
{
    partial class FrmChequeVisu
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
            this.pnlSaisieBadge.SuspendLayout();
            this.grpTypeCheque.SuspendLayout();
            this.pnlScanCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_badge)).BeginInit();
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
            this.btnOK.Image = global::FidelTools.Properties.Resources.dialog_ok;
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
            this.grpTypeCheque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.rdnAnniv.ForeColor = System.Drawing.Color.Maroon;
            this.rdnAnniv.Location = new System.Drawing.Point(20, 59);
            this.rdnAnniv.Name = "rdnAnniv";
            this.rdnAnniv.Size = new System.Drawing.Size(88, 17);
            this.rdnAnniv.TabIndex = 1;
            this.rdnAnniv.Text = "Aniversaire";
            this.rdnAnniv.UseVisualStyleBackColor = true;
            this.rdnAnniv.CheckedChanged += new System.EventHandler(this.rdbFidel_CheckedChanged);
            // 
            // rdbFidel
            // 
            this.rdbFidel.AutoSize = true;
            this.rdbFidel.Checked = true;
            this.rdbFidel.ForeColor = System.Drawing.Color.Maroon;
            this.rdbFidel.Location = new System.Drawing.Point(20, 26);
            this.rdbFidel.Name = "rdbFidel";
            this.rdbFidel.Size = new System.Drawing.Size(66, 17);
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
            this.txtBadge.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBadge_KeyUp);
            // 
            // pb_badge
            // 
            this.pb_badge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_badge.BackColor = System.Drawing.Color.Transparent;
            this.pb_badge.Image = global::FidelTools.Properties.Resources.CodeBarre;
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
            this.lblBadge.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBadge.ForeColor = System.Drawing.Color.Navy;
            this.lblBadge.Location = new System.Drawing.Point(197, 6);
            this.lblBadge.Name = "lblBadge";
            this.lblBadge.Padding = new System.Windows.Forms.Padding(3);
            this.lblBadge.Size = new System.Drawing.Size(242, 41);
            this.lblBadge.TabIndex = 0;
            this.lblBadge.Text = "Scannez le badge du client ici\r\nou entrez le nom";
            this.lblBadge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmChequeVisu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::FidelTools.Properties.Resources.cheque;
            this.ClientSize = new System.Drawing.Size(694, 265);
            this.Controls.Add(this.pnlSaisieBadge);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblChequeNum);
            this.Controls.Add(this.lblIDClient);
            this.Controls.Add(this.lblValeur);
            this.Controls.Add(this.lblKdo);
            this.Controls.Add(this.lblAttribueA);
            this.Controls.Add(this.lblAlerte);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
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
            this.ResumeLayout(false);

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
    }
}
