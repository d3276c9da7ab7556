namespace ControleAskBadge
{
    partial class ControleAskBadge
    {
        private System.Windows.Forms.Label lblTitre;
        private ControleMessageBox.ControleMessageBox ctlMessageBox;
        
        private System.ComponentModel.IContainer components = null;

        public ControleAskBadge()
        {
            InitializeComponent();
        }  


        #region Code généré par le Concepteur de composants
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitre = new System.Windows.Forms.Label();
            this.ctlMessageBox = new ControleMessageBox.ControleMessageBox();
            this.SuspendLayout();

            //
            // lblTitre
            //            
            this.lblTitre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitre.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitre.ForeColor = System.Drawing.Color.Red;
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(148, 21);
            this.lblTitre.TabIndex = 0;
            this.lblTitre.Text = "ControleAskCodeBarre";
            this.lblTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctlMessageBox
            // 
            this.ctlMessageBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlMessageBox.Location = new System.Drawing.Point(15, 24);
            this.ctlMessageBox.Name = "ctlMessageBox";
            this.ctlMessageBox.Size = new System.Drawing.Size(115, 48);
            this.ctlMessageBox.TabIndex = 1;
            // 
            // ControleAskBadge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ctlMessageBox);
            this.Controls.Add(this.lblTitre);
            this.Name = "ControleAskBadge";
            this.Size = new System.Drawing.Size(148, 85);
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
