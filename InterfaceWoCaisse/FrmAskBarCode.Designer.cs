namespace InterfaceWoCaisse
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
            this.pnlFidel = new System.Windows.Forms.Panel();
            this.lblFidel = new System.Windows.Forms.Label();
            this.btValid = new System.Windows.Forms.Button();
            this.btQuit = new System.Windows.Forms.Button();
            this.pnlFidel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFidel
            // 
            this.pnlFidel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlFidel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFidel.Controls.Add(this.lblFidel);
            this.pnlFidel.Font = new System.Drawing.Font("Arial", 10F);
            this.pnlFidel.Location = new System.Drawing.Point(12, 2);
            this.pnlFidel.Name = "pnlFidel";
            this.pnlFidel.Size = new System.Drawing.Size(234, 55);
            this.pnlFidel.TabIndex = 4;
            // 
            // lblFidel
            // 
            this.lblFidel.BackColor = System.Drawing.Color.Teal;
            this.lblFidel.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFidel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblFidel.ForeColor = System.Drawing.Color.White;
            this.lblFidel.Location = new System.Drawing.Point(0, 0);
            this.lblFidel.Name = "lblFidel";
            this.lblFidel.Size = new System.Drawing.Size(232, 31);
            this.lblFidel.TabIndex = 0;
            this.lblFidel.Text = "Type de Fidélisation";
            this.lblFidel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btValid
            // 
            this.btValid.Location = new System.Drawing.Point(-68, 25);
            this.btValid.Name = "btValid";
            this.btValid.Size = new System.Drawing.Size(75, 23);
            this.btValid.TabIndex = 5;
            this.btValid.Text = "button1";
            this.btValid.UseVisualStyleBackColor = true;
            this.btValid.Click += new System.EventHandler(this.btValid_Click);
            // 
            // btQuit
            // 
            this.btQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btQuit.Image = global::InterfaceWoCaisse.Properties.Resources.Annuler;
            this.btQuit.Location = new System.Drawing.Point(83, 80);
            this.btQuit.Name = "btQuit";
            this.btQuit.Size = new System.Drawing.Size(75, 65);
            this.btQuit.TabIndex = 6;
            this.btQuit.UseVisualStyleBackColor = true;
            this.btQuit.Click += new System.EventHandler(this.btQuit_Click);
            // 
            // FrmAskBarCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(258, 157);
            this.Controls.Add(this.btQuit);
            this.Controls.Add(this.btValid);
            this.Controls.Add(this.pnlFidel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmAskBarCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Merci de scanner le code à barres";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmAskBarCode_Load);
            this.pnlFidel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlFidel;
        private System.Windows.Forms.Label lblFidel;
        private System.Windows.Forms.Button btValid;
        private System.Windows.Forms.Button btQuit;

    }
}
