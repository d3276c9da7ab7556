namespace ControleFidelisation
{
    partial class FrmFideliserCarteAutrePV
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

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtMontantDep = new System.Windows.Forms.TextBox();
            this.grpEtab = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblEtab = new System.Windows.Forms.Label();
            this.pnlCont = new System.Windows.Forms.Panel();
            this.ctlClavier = new ControleClavierAlphaSpace.ControleClavierAlpha();
            this.btQuit = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.grpEtab.SuspendLayout();
            this.pnlCont.SuspendLayout();
            this.SuspendLayout();
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Font = new System.Drawing.Font("Arial", 14F);
            this.label19.ForeColor = System.Drawing.Color.Red;
            this.label19.Location = new System.Drawing.Point(178, 4);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(169, 22);
            this.label19.TabIndex = 26;
            this.label19.Tag = "";
            this.label19.Text = "Montant dépensé";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtMontantDep);
            this.groupBox2.Location = new System.Drawing.Point(156, 13);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(212, 69);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            // 
            // txtMontantDep
            // 
            this.txtMontantDep.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMontantDep.Location = new System.Drawing.Point(6, 16);
            this.txtMontantDep.Name = "txtMontantDep";
            this.txtMontantDep.Size = new System.Drawing.Size(200, 47);
            this.txtMontantDep.TabIndex = 0;
            this.txtMontantDep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMontantDep.Enter += new System.EventHandler(this.txtMontantDep_Enter);
            this.txtMontantDep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMontantDep_KeyPress);
            this.txtMontantDep.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMontantDep_KeyUp);
            // 
            // grpEtab
            // 
            this.grpEtab.Controls.Add(this.label1);
            this.grpEtab.Controls.Add(this.lblEtab);
            this.grpEtab.Font = new System.Drawing.Font("Arial", 14F);
            this.grpEtab.Location = new System.Drawing.Point(31, 105);
            this.grpEtab.Name = "grpEtab";
            this.grpEtab.Size = new System.Drawing.Size(463, 79);
            this.grpEtab.TabIndex = 27;
            this.grpEtab.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 14F);
            this.label1.Location = new System.Drawing.Point(133, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(204, 22);
            this.label1.TabIndex = 28;
            this.label1.Text = "Affilié à l'établissement";
            // 
            // lblEtab
            // 
            this.lblEtab.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblEtab.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblEtab.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEtab.ForeColor = System.Drawing.Color.Teal;
            this.lblEtab.Location = new System.Drawing.Point(6, 30);
            this.lblEtab.Name = "lblEtab";
            this.lblEtab.Size = new System.Drawing.Size(451, 37);
            this.lblEtab.TabIndex = 0;
            this.lblEtab.Text = "Société externe";
            this.lblEtab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlCont
            // 
            this.pnlCont.Controls.Add(this.label19);
            this.pnlCont.Controls.Add(this.grpEtab);
            this.pnlCont.Controls.Add(this.groupBox2);
            this.pnlCont.Location = new System.Drawing.Point(40, 12);
            this.pnlCont.Name = "pnlCont";
            this.pnlCont.Size = new System.Drawing.Size(529, 188);
            this.pnlCont.TabIndex = 28;
            // 
            // ctlClavier
            // 
            this.ctlClavier.BackColor = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsAlpha = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsControl = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsNumeric = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsSpecial = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorControlAlpha = System.Drawing.Color.WhiteSmoke;
            this.ctlClavier.BackGroundColorControlNumeric = System.Drawing.Color.Gainsboro;
            this.ctlClavier.DisplayZoneTexte = true;
            this.ctlClavier.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ctlClavier.ForeGroundColorButtonsAlpha = System.Drawing.Color.SteelBlue;
            this.ctlClavier.ForeGroundColorButtonsControl = System.Drawing.Color.SteelBlue;
            this.ctlClavier.ForeGroundColorButtonsNumeric = System.Drawing.Color.Navy;
            this.ctlClavier.ForeGroundColorButtonsSpecial = System.Drawing.Color.Navy;
            this.ctlClavier.isNumeric = true;
            this.ctlClavier.Location = new System.Drawing.Point(0, 210);
            this.ctlClavier.MaxLength = 32767;
            this.ctlClavier.Name = "ctlClavier";
            this.ctlClavier.Size = new System.Drawing.Size(582, 408);
            this.ctlClavier.TabIndex = 29;
            this.ctlClavier.TabStop = false;
            this.ctlClavier.Value = "";
            this.ctlClavier.BoutonKey_Click += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonClickHandler(this.ctlClavier_BoutonKey_Click);
            this.ctlClavier.BoutonKey_Move += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonMoveHandler(this.ctlClavier_BoutonKey_Move);
            // 
            // btQuit
            // 
            this.btQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btQuit.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btQuit.ForeColor = System.Drawing.Color.Green;
            this.btQuit.Image = global::ControleFidelisation.Properties.Resources.clear_all;
            this.btQuit.Location = new System.Drawing.Point(512, 9);
            this.btQuit.Name = "btQuit";
            this.btQuit.Size = new System.Drawing.Size(60, 60);
            this.btQuit.TabIndex = 52;
            this.btQuit.Tag = "";
            this.btQuit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btQuit.UseVisualStyleBackColor = true;
            this.btQuit.Click += new System.EventHandler(this.btQuit_Click);
            // 
            // FrmFideliserCarteAutrePV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.CancelButton = this.btQuit;
            this.ClientSize = new System.Drawing.Size(582, 618);
            this.ControlBox = false;
            this.Controls.Add(this.btQuit);
            this.Controls.Add(this.ctlClavier);
            this.Controls.Add(this.pnlCont);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "FrmFideliserCarteAutrePV";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fidéliser";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpEtab.ResumeLayout(false);
            this.grpEtab.PerformLayout();
            this.pnlCont.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtMontantDep;
        private System.Windows.Forms.GroupBox grpEtab;
        private System.Windows.Forms.Label lblEtab;
        private System.Windows.Forms.Panel pnlCont;
        private ControleClavierAlphaSpace.ControleClavierAlpha ctlClavier;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btQuit;
    }
}
