namespace ControleAskIp
{
    partial class ControleAskIp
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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.lblServerSql = new System.Windows.Forms.Label();
            this.txtServerSql = new System.Windows.Forms.TextBox();
            this.lblBddName = new System.Windows.Forms.Label();
            this.txtBddName = new System.Windows.Forms.TextBox();
            this.btValider = new System.Windows.Forms.Button();
            this.btAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblServerSql
            // 
            this.lblServerSql.ForeColor = System.Drawing.Color.White;
            this.lblServerSql.Location = new System.Drawing.Point(6, 9);
            this.lblServerSql.Name = "lblServerSql";
            this.lblServerSql.Size = new System.Drawing.Size(110, 20);
            this.lblServerSql.TabIndex = 0;
            this.lblServerSql.Text = "Serveur SQL";
            // 
            // txtServerSql
            // 
            this.txtServerSql.Location = new System.Drawing.Point(120, 6);
            this.txtServerSql.Name = "txtServerSql";
            this.txtServerSql.Size = new System.Drawing.Size(200, 23);
            this.txtServerSql.TabIndex = 1;
            // 
            // lblBddName
            // 
            this.lblBddName.ForeColor = System.Drawing.Color.White;
            this.lblBddName.Location = new System.Drawing.Point(6, 40);
            this.lblBddName.Name = "lblBddName";
            this.lblBddName.Size = new System.Drawing.Size(110, 20);
            this.lblBddName.TabIndex = 2;
            this.lblBddName.Text = "Base";
            // 
            // txtBddName
            // 
            this.txtBddName.Location = new System.Drawing.Point(120, 37);
            this.txtBddName.Name = "txtBddName";
            this.txtBddName.Size = new System.Drawing.Size(200, 23);
            this.txtBddName.TabIndex = 3;
            // 
            // btValider
            // 
            this.btValider.BackColor = System.Drawing.Color.White;
            this.btValider.Location = new System.Drawing.Point(120, 70);
            this.btValider.Name = "btValider";
            this.btValider.Size = new System.Drawing.Size(95, 28);
            this.btValider.TabIndex = 4;
            this.btValider.Text = "Valider";
            this.btValider.UseVisualStyleBackColor = false;
            this.btValider.Click += new System.EventHandler(this.btValider_Click);
            // 
            // btAnnuler
            // 
            this.btAnnuler.BackColor = System.Drawing.Color.White;
            this.btAnnuler.Location = new System.Drawing.Point(225, 70);
            this.btAnnuler.Name = "btAnnuler";
            this.btAnnuler.Size = new System.Drawing.Size(95, 28);
            this.btAnnuler.TabIndex = 5;
            this.btAnnuler.Text = "Annuler";
            this.btAnnuler.UseVisualStyleBackColor = false;
            this.btAnnuler.Click += new System.EventHandler(this.btAnnuler_Click);
            // 
            // ControleAskIp
            // 
            this.Controls.Add(this.lblServerSql);
            this.Controls.Add(this.txtServerSql);
            this.Controls.Add(this.lblBddName);
            this.Controls.Add(this.txtBddName);
            this.Controls.Add(this.btValider);
            this.Controls.Add(this.btAnnuler);
            this.Name = "ControleAskIp";
            this.Size = new System.Drawing.Size(330, 110);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lblServerSql;
        private System.Windows.Forms.TextBox txtServerSql;
        private System.Windows.Forms.Label lblBddName;
        private System.Windows.Forms.TextBox txtBddName;
        private System.Windows.Forms.Button btValider;
        private System.Windows.Forms.Button btAnnuler;
    }
}
