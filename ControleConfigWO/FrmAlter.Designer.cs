namespace ControleConfigWO
{
    partial class FrmAlter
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
            this.lstChamps = new System.Windows.Forms.ListView();
            this.colChamp = new System.Windows.Forms.ColumnHeader();
            this.colLibelle = new System.Windows.Forms.ColumnHeader();
            this.lblLibelle = new System.Windows.Forms.Label();
            this.txtLibelle = new System.Windows.Forms.TextBox();
            this.btAjouter = new System.Windows.Forms.Button();
            this.btFermer = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstChamps
            // 
            this.lstChamps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colChamp,
            this.colLibelle});
            this.lstChamps.FullRowSelect = true;
            this.lstChamps.GridLines = true;
            this.lstChamps.Location = new System.Drawing.Point(12, 12);
            this.lstChamps.Name = "lstChamps";
            this.lstChamps.Size = new System.Drawing.Size(400, 250);
            this.lstChamps.TabIndex = 0;
            this.lstChamps.UseCompatibleStateImageBehavior = false;
            this.lstChamps.View = System.Windows.Forms.View.Details;
            // 
            // colChamp
            // 
            this.colChamp.Text = "Champ";
            this.colChamp.Width = 120;
            // 
            // colLibelle
            // 
            this.colLibelle.Text = "Libellé";
            this.colLibelle.Width = 260;
            // 
            // lblLibelle
            // 
            this.lblLibelle.AutoSize = true;
            this.lblLibelle.Location = new System.Drawing.Point(12, 275);
            this.lblLibelle.Name = "lblLibelle";
            this.lblLibelle.Size = new System.Drawing.Size(76, 13);
            this.lblLibelle.TabIndex = 1;
            this.lblLibelle.Text = "Nouveau champ";
            // 
            // txtLibelle
            // 
            this.txtLibelle.Location = new System.Drawing.Point(110, 272);
            this.txtLibelle.MaxLength = 50;
            this.txtLibelle.Name = "txtLibelle";
            this.txtLibelle.Size = new System.Drawing.Size(196, 20);
            this.txtLibelle.TabIndex = 2;
            // 
            // btAjouter
            // 
            this.btAjouter.Location = new System.Drawing.Point(312, 270);
            this.btAjouter.Name = "btAjouter";
            this.btAjouter.Size = new System.Drawing.Size(100, 24);
            this.btAjouter.TabIndex = 3;
            this.btAjouter.Text = "Ajouter";
            this.btAjouter.UseVisualStyleBackColor = true;
            this.btAjouter.Click += new System.EventHandler(this.btAjouter_Click);
            // 
            // btFermer
            // 
            this.btFermer.Location = new System.Drawing.Point(312, 304);
            this.btFermer.Name = "btFermer";
            this.btFermer.Size = new System.Drawing.Size(100, 24);
            this.btFermer.TabIndex = 4;
            this.btFermer.Text = "Fermer";
            this.btFermer.UseVisualStyleBackColor = true;
            this.btFermer.Click += new System.EventHandler(this.btFermer_Click);
            // 
            // FrmAlter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 340);
            this.Controls.Add(this.lstChamps);
            this.Controls.Add(this.lblLibelle);
            this.Controls.Add(this.txtLibelle);
            this.Controls.Add(this.btAjouter);
            this.Controls.Add(this.btFermer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAlter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Champs personnalisés";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.ListView lstChamps;
        private System.Windows.Forms.ColumnHeader colChamp;
        private System.Windows.Forms.ColumnHeader colLibelle;
        private System.Windows.Forms.Label lblLibelle;
        private System.Windows.Forms.TextBox txtLibelle;
        private System.Windows.Forms.Button btAjouter;
        private System.Windows.Forms.Button btFermer;
    }
}
