namespace ControleConfigWO
{
    partial class FrmOrdreColonnes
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
            this.lstColonnes = new System.Windows.Forms.ListBox();
            this.btMonter = new System.Windows.Forms.Button();
            this.btDescendre = new System.Windows.Forms.Button();
            this.btValider = new System.Windows.Forms.Button();
            this.btAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstColonnes
            // 
            this.lstColonnes.FormattingEnabled = true;
            this.lstColonnes.Location = new System.Drawing.Point(12, 12);
            this.lstColonnes.Name = "lstColonnes";
            this.lstColonnes.Size = new System.Drawing.Size(220, 290);
            this.lstColonnes.TabIndex = 0;
            // 
            // btMonter
            // 
            this.btMonter.Location = new System.Drawing.Point(242, 12);
            this.btMonter.Name = "btMonter";
            this.btMonter.Size = new System.Drawing.Size(90, 26);
            this.btMonter.TabIndex = 1;
            this.btMonter.Text = "Monter";
            this.btMonter.UseVisualStyleBackColor = true;
            this.btMonter.Click += new System.EventHandler(this.btMonter_Click);
            // 
            // btDescendre
            // 
            this.btDescendre.Location = new System.Drawing.Point(242, 44);
            this.btDescendre.Name = "btDescendre";
            this.btDescendre.Size = new System.Drawing.Size(90, 26);
            this.btDescendre.TabIndex = 2;
            this.btDescendre.Text = "Descendre";
            this.btDescendre.UseVisualStyleBackColor = true;
            this.btDescendre.Click += new System.EventHandler(this.btDescendre_Click);
            // 
            // btValider
            // 
            this.btValider.Location = new System.Drawing.Point(242, 244);
            this.btValider.Name = "btValider";
            this.btValider.Size = new System.Drawing.Size(90, 26);
            this.btValider.TabIndex = 3;
            this.btValider.Text = "Valider";
            this.btValider.UseVisualStyleBackColor = true;
            this.btValider.Click += new System.EventHandler(this.btValider_Click);
            // 
            // btAnnuler
            // 
            this.btAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btAnnuler.Location = new System.Drawing.Point(242, 276);
            this.btAnnuler.Name = "btAnnuler";
            this.btAnnuler.Size = new System.Drawing.Size(90, 26);
            this.btAnnuler.TabIndex = 4;
            this.btAnnuler.Text = "Annuler";
            this.btAnnuler.UseVisualStyleBackColor = true;
            // 
            // FrmOrdreColonnes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btAnnuler;
            this.ClientSize = new System.Drawing.Size(344, 314);
            this.Controls.Add(this.lstColonnes);
            this.Controls.Add(this.btMonter);
            this.Controls.Add(this.btDescendre);
            this.Controls.Add(this.btValider);
            this.Controls.Add(this.btAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOrdreColonnes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ordre des colonnes";
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.ListBox lstColonnes;
        private System.Windows.Forms.Button btMonter;
        private System.Windows.Forms.Button btDescendre;
        private System.Windows.Forms.Button btValider;
        private System.Windows.Forms.Button btAnnuler;
    }
}
