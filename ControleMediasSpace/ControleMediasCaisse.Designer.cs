namespace ControleMediasSpace
{
    partial class ControleMediasCaisse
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelDerniersMedias = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // panelDerniersMedias
            // 
            this.panelDerniersMedias.AutoScroll = true;
            this.panelDerniersMedias.BackColor = System.Drawing.Color.White;
            this.panelDerniersMedias.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDerniersMedias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDerniersMedias.Location = new System.Drawing.Point(0, 0);
            this.panelDerniersMedias.Name = "panelDerniersMedias";
            this.panelDerniersMedias.Size = new System.Drawing.Size(312, 158);
            this.panelDerniersMedias.TabIndex = 501;
            // 
            // ControleMediasCaisse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDerniersMedias);
            this.Name = "ControleMediasCaisse";
            this.Size = new System.Drawing.Size(312, 158);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelDerniersMedias;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
