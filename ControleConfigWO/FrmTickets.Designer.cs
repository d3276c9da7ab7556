namespace ControleConfigWO
{
    partial class FrmTickets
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
            this.rtbTicket = new System.Windows.Forms.RichTextBox();
            this.btChampsFusion = new System.Windows.Forms.Button();
            this.btValider = new System.Windows.Forms.Button();
            this.btAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rtbTicket
            // 
            this.rtbTicket.AllowDrop = true;
            this.rtbTicket.Location = new System.Drawing.Point(12, 41);
            this.rtbTicket.Name = "rtbTicket";
            this.rtbTicket.Size = new System.Drawing.Size(460, 360);
            this.rtbTicket.TabIndex = 0;
            this.rtbTicket.Text = "";
            this.rtbTicket.DragDrop += new System.Windows.Forms.DragEventHandler(this.rtbTicket_DragDrop);
            this.rtbTicket.DragEnter += new System.Windows.Forms.DragEventHandler(this.rtbTicket_DragEnter);
            // 
            // btChampsFusion
            // 
            this.btChampsFusion.Location = new System.Drawing.Point(12, 9);
            this.btChampsFusion.Name = "btChampsFusion";
            this.btChampsFusion.Size = new System.Drawing.Size(130, 26);
            this.btChampsFusion.TabIndex = 2;
            this.btChampsFusion.Text = "Champs de fusion";
            this.btChampsFusion.UseVisualStyleBackColor = true;
            this.btChampsFusion.Click += new System.EventHandler(this.btChampsFusion_Click);
            // 
            // btValider
            // 
            this.btValider.Location = new System.Drawing.Point(266, 409);
            this.btValider.Name = "btValider";
            this.btValider.Size = new System.Drawing.Size(100, 28);
            this.btValider.TabIndex = 3;
            this.btValider.Text = "Valider";
            this.btValider.UseVisualStyleBackColor = true;
            this.btValider.Click += new System.EventHandler(this.btValider_Click);
            // 
            // btAnnuler
            // 
            this.btAnnuler.Location = new System.Drawing.Point(372, 409);
            this.btAnnuler.Name = "btAnnuler";
            this.btAnnuler.Size = new System.Drawing.Size(100, 28);
            this.btAnnuler.TabIndex = 4;
            this.btAnnuler.Text = "Annuler";
            this.btAnnuler.UseVisualStyleBackColor = true;
            this.btAnnuler.Click += new System.EventHandler(this.btAnnuler_Click);
            // 
            // FrmTickets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 449);
            this.Controls.Add(this.rtbTicket);
            this.Controls.Add(this.btChampsFusion);
            this.Controls.Add(this.btValider);
            this.Controls.Add(this.btAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTickets";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ticket";
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.RichTextBox rtbTicket;
        private System.Windows.Forms.Button btChampsFusion;
        private System.Windows.Forms.Button btValider;
        private System.Windows.Forms.Button btAnnuler;
    }
}
