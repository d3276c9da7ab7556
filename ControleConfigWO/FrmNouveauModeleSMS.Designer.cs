namespace ControleConfigWO
{
    partial class FrmNouveauModeleSMS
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
            this.lblNomModele = new System.Windows.Forms.Label();
            this.txtNomModele = new System.Windows.Forms.TextBox();
            this.lblTexteModele = new System.Windows.Forms.Label();
            this.txtTexteModele = new System.Windows.Forms.TextBox();
            this.btEnregistrer = new System.Windows.Forms.Button();
            this.btAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblNomModele
            // 
            this.lblNomModele.AutoSize = true;
            this.lblNomModele.Location = new System.Drawing.Point(12, 15);
            this.lblNomModele.Name = "lblNomModele";
            this.lblNomModele.Size = new System.Drawing.Size(92, 13);
            this.lblNomModele.TabIndex = 0;
            this.lblNomModele.Text = "Nom du modèle";
            // 
            // txtNomModele
            // 
            this.txtNomModele.Location = new System.Drawing.Point(120, 12);
            this.txtNomModele.MaxLength = 50;
            this.txtNomModele.Name = "txtNomModele";
            this.txtNomModele.Size = new System.Drawing.Size(300, 20);
            this.txtNomModele.TabIndex = 1;
            this.txtNomModele.TextChanged += new System.EventHandler(this.txtNomModele_TextChanged);
            // 
            // lblTexteModele
            // 
            this.lblTexteModele.AutoSize = true;
            this.lblTexteModele.Location = new System.Drawing.Point(12, 44);
            this.lblTexteModele.Name = "lblTexteModele";
            this.lblTexteModele.Size = new System.Drawing.Size(34, 13);
            this.lblTexteModele.TabIndex = 2;
            this.lblTexteModele.Text = "Texte";
            // 
            // txtTexteModele
            // 
            this.txtTexteModele.Location = new System.Drawing.Point(120, 41);
            this.txtTexteModele.MaxLength = 160;
            this.txtTexteModele.Multiline = true;
            this.txtTexteModele.Name = "txtTexteModele";
            this.txtTexteModele.Size = new System.Drawing.Size(300, 80);
            this.txtTexteModele.TabIndex = 3;
            this.txtTexteModele.TextChanged += new System.EventHandler(this.txtNomModele_TextChanged);
            // 
            // btEnregistrer
            // 
            this.btEnregistrer.Enabled = false;
            this.btEnregistrer.Location = new System.Drawing.Point(214, 131);
            this.btEnregistrer.Name = "btEnregistrer";
            this.btEnregistrer.Size = new System.Drawing.Size(100, 26);
            this.btEnregistrer.TabIndex = 4;
            this.btEnregistrer.Text = "Enregistrer";
            this.btEnregistrer.UseVisualStyleBackColor = true;
            this.btEnregistrer.Click += new System.EventHandler(this.btEnregistrer_Click);
            // 
            // btAnnuler
            // 
            this.btAnnuler.Location = new System.Drawing.Point(320, 131);
            this.btAnnuler.Name = "btAnnuler";
            this.btAnnuler.Size = new System.Drawing.Size(100, 26);
            this.btAnnuler.TabIndex = 5;
            this.btAnnuler.Text = "Annuler";
            this.btAnnuler.UseVisualStyleBackColor = true;
            this.btAnnuler.Click += new System.EventHandler(this.btAnnuler_Click);
            // 
            // FrmNouveauModeleSMS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 169);
            this.Controls.Add(this.lblNomModele);
            this.Controls.Add(this.txtNomModele);
            this.Controls.Add(this.lblTexteModele);
            this.Controls.Add(this.txtTexteModele);
            this.Controls.Add(this.btEnregistrer);
            this.Controls.Add(this.btAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNouveauModeleSMS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nouveau modèle de SMS";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lblNomModele;
        private System.Windows.Forms.TextBox txtNomModele;
        private System.Windows.Forms.Label lblTexteModele;
        private System.Windows.Forms.TextBox txtTexteModele;
        private System.Windows.Forms.Button btEnregistrer;
        private System.Windows.Forms.Button btAnnuler;
    }
}
