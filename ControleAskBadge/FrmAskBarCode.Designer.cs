namespace ControleAskBadge
{
    partial class FrmAskBarCode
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
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ctlClavier = new ControleClavierAlphaSpace.ControleClavierAlpha();
            this.pnlFidel = new System.Windows.Forms.Panel();
            this.lblFidel = new System.Windows.Forms.Label();
            this.btnValid = new System.Windows.Forms.Button();
            this.btQuit = new System.Windows.Forms.Button();
            this.pnlCont = new System.Windows.Forms.Panel();
            this.pnlFidel.SuspendLayout();
            this.pnlCont.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtBarCode
            // 
            this.txtBarCode.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBarCode.ForeColor = System.Drawing.Color.DodgerBlue;
            this.txtBarCode.Location = new System.Drawing.Point(4, 28);
            this.txtBarCode.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(277, 44);
            this.txtBarCode.TabIndex = 0;
            this.txtBarCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBarCode.Enter += new System.EventHandler(this.txtBarCode_Enter);
            this.txtBarCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBarCode_KeyUp);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(277, 24);
            this.label1.TabIndex = 53;
            this.label1.Text = "SCANNEZ LE BADGE ICI";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctlClavier
            // 
            this.ctlClavier.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ctlClavier.BackGroundColorButtonsAlpha = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsControl = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsNumeric = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsSpecial = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorControlAlpha = System.Drawing.Color.Gray;
            this.ctlClavier.BackGroundColorControlNumeric = System.Drawing.Color.WhiteSmoke;
            this.ctlClavier.DisplayZoneTexte = true;
            this.ctlClavier.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ctlClavier.ForeColor = System.Drawing.Color.Cornsilk;
            this.ctlClavier.ForeGroundColorButtonsAlpha = System.Drawing.Color.SteelBlue;
            this.ctlClavier.ForeGroundColorButtonsControl = System.Drawing.Color.SteelBlue;
            this.ctlClavier.ForeGroundColorButtonsNumeric = System.Drawing.Color.Navy;
            this.ctlClavier.ForeGroundColorButtonsSpecial = System.Drawing.Color.Navy;
            this.ctlClavier.isNumeric = true;
            this.ctlClavier.Location = new System.Drawing.Point(0, 189);
            this.ctlClavier.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ctlClavier.MaxLength = 32767;
            this.ctlClavier.Name = "ctlClavier";
            this.ctlClavier.Size = new System.Drawing.Size(503, 279);
            this.ctlClavier.TabIndex = 53;
            this.ctlClavier.TabStop = false;
            this.ctlClavier.Value = "";
            this.ctlClavier.BoutonKey_Click += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonClickHandler(this.ctlAlpha_BoutonKey_Click);
            this.ctlClavier.BoutonKey_Move += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonMoveHandler(this.ctlAlpha_BoutonKey_Move);
            this.ctlClavier.Load += new System.EventHandler(this.ctlClavier_Load);
            // 
            // pnlFidel
            // 
            this.pnlFidel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlFidel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFidel.Controls.Add(this.lblFidel);
            this.pnlFidel.Font = new System.Drawing.Font("Arial", 10F);
            this.pnlFidel.Location = new System.Drawing.Point(88, 124);
            this.pnlFidel.Name = "pnlFidel";
            this.pnlFidel.Size = new System.Drawing.Size(269, 55);
            this.pnlFidel.TabIndex = 55;
            // 
            // lblFidel
            // 
            this.lblFidel.BackColor = System.Drawing.Color.Teal;
            this.lblFidel.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFidel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.lblFidel.ForeColor = System.Drawing.Color.White;
            this.lblFidel.Location = new System.Drawing.Point(0, 0);
            this.lblFidel.Name = "lblFidel";
            this.lblFidel.Size = new System.Drawing.Size(267, 31);
            this.lblFidel.TabIndex = 0;
            this.lblFidel.Text = "Type de Fidélisation";
            this.lblFidel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnValid
            // 
            this.btnValid.Location = new System.Drawing.Point(184, 12);
            this.btnValid.Name = "btnValid";
            this.btnValid.Size = new System.Drawing.Size(65, 23);
            this.btnValid.TabIndex = 56;
            this.btnValid.Text = "Valider";
            this.btnValid.UseVisualStyleBackColor = true;
            this.btnValid.Visible = false;
            this.btnValid.Click += new System.EventHandler(this.btnValid_Click);
            // 
            // btQuit
            // 
            this.btQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btQuit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btQuit.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btQuit.ForeColor = System.Drawing.Color.Green;
            this.btQuit.Image = global::ControleAskBadge.Properties.Resources.clear_all;
            this.btQuit.Location = new System.Drawing.Point(424, 8);
            this.btQuit.Name = "btQuit";
            this.btQuit.Size = new System.Drawing.Size(67, 60);
            this.btQuit.TabIndex = 104;
            this.btQuit.Tag = "CLEAR";
            this.btQuit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btQuit.UseVisualStyleBackColor = true;
            this.btQuit.Click += new System.EventHandler(this.btQuit_Click_1);
            // 
            // pnlCont
            // 
            this.pnlCont.Controls.Add(this.label1);
            this.pnlCont.Controls.Add(this.txtBarCode);
            this.pnlCont.Location = new System.Drawing.Point(81, 8);
            this.pnlCont.Name = "pnlCont";
            this.pnlCont.Size = new System.Drawing.Size(283, 80);
            this.pnlCont.TabIndex = 105;
            // 
            // FrmAskBarCode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(503, 468);
            this.ControlBox = false;
            this.Controls.Add(this.pnlCont);
            this.Controls.Add(this.btQuit);
            this.Controls.Add(this.ctlClavier);
            this.Controls.Add(this.btnValid);
            this.Controls.Add(this.pnlFidel);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Name = "FrmAskBarCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Merci de scanner le badge";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAskBarCode_FormClosing);
            this.Load += new System.EventHandler(this.FrmAskBarCode_Load);
            this.pnlFidel.ResumeLayout(false);
            this.pnlCont.ResumeLayout(false);
            this.pnlCont.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtBarCode;
        private ControleClavierAlphaSpace.ControleClavierAlpha ctlClavier;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFidel;
        private System.Windows.Forms.Label lblFidel;
        private System.Windows.Forms.Button btnValid;
        private System.Windows.Forms.Button btQuit;
        private System.Windows.Forms.Panel pnlCont;


    }
}
