namespace ControleMediasSpace
{
    partial class ControleMedias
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelDerniersMedias = new System.Windows.Forms.Panel();
            this.lblTitre = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ctlMessageBox = new ControleMessageBox.ControleMessageBox();
            this.panelDerniersMedias.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDerniersMedias
            // 
            this.panelDerniersMedias.AutoScroll = true;
            this.panelDerniersMedias.BackColor = System.Drawing.Color.White;
            this.panelDerniersMedias.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDerniersMedias.Controls.Add(this.ctlMessageBox);
            this.panelDerniersMedias.Controls.Add(this.lblTitre);
            this.panelDerniersMedias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDerniersMedias.Location = new System.Drawing.Point(0, 0);
            this.panelDerniersMedias.Name = "panelDerniersMedias";
            this.panelDerniersMedias.Size = new System.Drawing.Size(312, 158);
            this.panelDerniersMedias.TabIndex = 501;
            // 
            // lblTitre
            // 
            this.lblTitre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitre.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitre.ForeColor = System.Drawing.Color.Red;
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Margin = new System.Windows.Forms.Padding(3);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(308, 20);
            this.lblTitre.TabIndex = 1;
            this.lblTitre.Text = "ControleMedias";
            this.lblTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctlMessageBox
            // 
            this.ctlMessageBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlMessageBox.Location = new System.Drawing.Point(94, 43);
            this.ctlMessageBox.Name = "ctlMessageBox";
            this.ctlMessageBox.Size = new System.Drawing.Size(148, 50);
            this.ctlMessageBox.TabIndex = 2;
            this.ctlMessageBox.Visible = false;
            // 
            // ControleMedias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDerniersMedias);
            this.Name = "ControleMedias";
            this.Size = new System.Drawing.Size(312, 158);
            this.panelDerniersMedias.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelDerniersMedias;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblTitre;
        private ControleMessageBox.ControleMessageBox ctlMessageBox;

    }
}
