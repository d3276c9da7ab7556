namespace telroNor
{
    partial class FrmFideliser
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFideliser));
            this.panelResumeClient = new System.Windows.Forms.Panel();
            this.controleMedias1 = new ControleMedias();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtNeLe = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblNom = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tmrAutoClose = new System.Windows.Forms.Timer(this.components);
            this.lblDepensePoints = new System.Windows.Forms.Label();
            this.grpDepenseTotaux = new System.Windows.Forms.GroupBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label16 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblDepenseSolde = new System.Windows.Forms.Label();
            this.grpPassageTotaux = new System.Windows.Forms.GroupBox();
            this.lblPassageSolde = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label21 = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lblPassagePoints = new System.Windows.Forms.Label();
            this.grpMontant = new System.Windows.Forms.GroupBox();
            this.txtMontantDep = new System.Windows.Forms.TextBox();
            this.btnValidDepense = new System.Windows.Forms.Button();
            this.pnlEntree = new System.Windows.Forms.Panel();
            this.btEntree = new System.Windows.Forms.Button();
            this.lblLastEntree = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.controleClavierAlpha1 = new ControleClavierAlpha();
            this.pnlSaisie = new System.Windows.Forms.Panel();
            this.btFicheClient = new System.Windows.Forms.Button();
            this.panelTest = new FourColorPanel();
            this.ctl5 = new System.Windows.Forms.Button();
            this.lblTitre = new System.Windows.Forms.Label();
            this.panelResumeClient.SuspendLayout();
            this.grpDepenseTotaux.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.grpPassageTotaux.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.grpMontant.SuspendLayout();
            this.pnlEntree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlSaisie.SuspendLayout();
            this.panelTest.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelResumeClient
            // 
            this.panelResumeClient.BackColor = System.Drawing.Color.White;
            this.panelResumeClient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelResumeClient.Controls.Add(this.controleMedias1);
            this.panelResumeClient.Controls.Add(this.label1);
            this.panelResumeClient.Controls.Add(this.label6);
            this.panelResumeClient.Controls.Add(this.txtNeLe);
            this.panelResumeClient.Controls.Add(this.label12);
            this.panelResumeClient.Controls.Add(this.lblNom);
            this.panelResumeClient.Controls.Add(this.label7);
            this.panelResumeClient.Controls.Add(this.label4);
            this.panelResumeClient.Controls.Add(this.label3);
            this.panelResumeClient.ForeColor = System.Drawing.Color.SteelBlue;
            this.panelResumeClient.Location = new System.Drawing.Point(369, 77);
            this.panelResumeClient.Name = "panelResumeClient";
            this.panelResumeClient.Size = new System.Drawing.Size(664, 119);
            this.panelResumeClient.TabIndex = 20;
            this.panelResumeClient.Paint += new System.Windows.Forms.PaintEventHandler(this.panelResumeClient_Paint);
            // 
            // controleMedias1
            // 
            this.controleMedias1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.controleMedias1.Location = new System.Drawing.Point(286, 3);
            this.controleMedias1.Name = "controleMedias1";
            this.controleMedias1.Size = new System.Drawing.Size(374, 110);
            this.controleMedias1.TabIndex = 18;
            this.controleMedias1.Media_Click += new ControleMedias.MediaClickHandler(this.controleMedias1_Media_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.SteelBlue;
            this.label1.Location = new System.Drawing.Point(47, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(219, 22);
            this.label1.TabIndex = 17;
            this.label1.Tag = "prenom_cli";
            this.label1.Text = "Prénom";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(2, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Prénom";
            // 
            // txtNeLe
            // 
            this.txtNeLe.AutoSize = true;
            this.txtNeLe.BackColor = System.Drawing.Color.Transparent;
            this.txtNeLe.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNeLe.ForeColor = System.Drawing.Color.SteelBlue;
            this.txtNeLe.Location = new System.Drawing.Point(94, 94);
            this.txtNeLe.Name = "txtNeLe";
            this.txtNeLe.Size = new System.Drawing.Size(0, 18);
            this.txtNeLe.TabIndex = 11;
            this.txtNeLe.Tag = "naissance_cli";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.SteelBlue;
            this.label12.Location = new System.Drawing.Point(94, 71);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(0, 18);
            this.label12.TabIndex = 10;
            this.label12.Tag = "derniere_visite_cli";
            // 
            // lblNom
            // 
            this.lblNom.BackColor = System.Drawing.Color.Transparent;
            this.lblNom.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNom.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblNom.Location = new System.Drawing.Point(47, 12);
            this.lblNom.Name = "lblNom";
            this.lblNom.Size = new System.Drawing.Size(219, 26);
            this.lblNom.TabIndex = 7;
            this.lblNom.Tag = "nom_cli";
            this.lblNom.Text = "Nom";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(2, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(85, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Dernière visite le";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(55, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Né le";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(16, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Nom";
            // 
            // tmrAutoClose
            // 
            this.tmrAutoClose.Tick += new System.EventHandler(this.tmrAutoClose_Tick);
            // 
            // lblDepensePoints
            // 
            this.lblDepensePoints.BackColor = System.Drawing.Color.Transparent;
            this.lblDepensePoints.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDepensePoints.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepensePoints.ForeColor = System.Drawing.Color.Green;
            this.lblDepensePoints.Location = new System.Drawing.Point(30, 33);
            this.lblDepensePoints.Name = "lblDepensePoints";
            this.lblDepensePoints.Size = new System.Drawing.Size(158, 33);
            this.lblDepensePoints.TabIndex = 21;
            this.lblDepensePoints.Tag = "points_cli";
            this.lblDepensePoints.Text = "0";
            this.lblDepensePoints.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpDepenseTotaux
            // 
            this.grpDepenseTotaux.Controls.Add(this.pictureBox4);
            this.grpDepenseTotaux.Controls.Add(this.label16);
            this.grpDepenseTotaux.Controls.Add(this.pictureBox3);
            this.grpDepenseTotaux.Controls.Add(this.lblDepensePoints);
            this.grpDepenseTotaux.Controls.Add(this.lblDepenseSolde);
            this.grpDepenseTotaux.Font = new System.Drawing.Font("Arial Narrow", 14.25F, System.Drawing.FontStyle.Bold);
            this.grpDepenseTotaux.ForeColor = System.Drawing.Color.Green;
            this.grpDepenseTotaux.Location = new System.Drawing.Point(295, 3);
            this.grpDepenseTotaux.Name = "grpDepenseTotaux";
            this.grpDepenseTotaux.Size = new System.Drawing.Size(269, 121);
            this.grpDepenseTotaux.TabIndex = 22;
            this.grpDepenseTotaux.TabStop = false;
            this.grpDepenseTotaux.Text = "Totaux dépense";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(216, 75);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(51, 41);
            this.pictureBox4.TabIndex = 72;
            this.pictureBox4.TabStop = false;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Font = new System.Drawing.Font("Palatino Linotype", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.ForestGreen;
            this.label16.Location = new System.Drawing.Point(188, 75);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(36, 33);
            this.label16.TabIndex = 22;
            this.label16.Tag = "";
            this.label16.Text = "€";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(194, 33);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(30, 33);
            this.pictureBox3.TabIndex = 27;
            this.pictureBox3.TabStop = false;
            // 
            // lblDepenseSolde
            // 
            this.lblDepenseSolde.BackColor = System.Drawing.Color.Transparent;
            this.lblDepenseSolde.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDepenseSolde.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDepenseSolde.ForeColor = System.Drawing.Color.Green;
            this.lblDepenseSolde.Location = new System.Drawing.Point(30, 75);
            this.lblDepenseSolde.Name = "lblDepenseSolde";
            this.lblDepenseSolde.Size = new System.Drawing.Size(158, 33);
            this.lblDepenseSolde.TabIndex = 21;
            this.lblDepenseSolde.Tag = "solde_cli";
            this.lblDepenseSolde.Text = "0";
            this.lblDepenseSolde.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpPassageTotaux
            // 
            this.grpPassageTotaux.Controls.Add(this.lblPassageSolde);
            this.grpPassageTotaux.Controls.Add(this.pictureBox5);
            this.grpPassageTotaux.Controls.Add(this.label21);
            this.grpPassageTotaux.Controls.Add(this.pictureBox6);
            this.grpPassageTotaux.Controls.Add(this.lblPassagePoints);
            this.grpPassageTotaux.Font = new System.Drawing.Font("Arial Narrow", 14.25F, System.Drawing.FontStyle.Bold);
            this.grpPassageTotaux.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.grpPassageTotaux.Location = new System.Drawing.Point(3, 3);
            this.grpPassageTotaux.Name = "grpPassageTotaux";
            this.grpPassageTotaux.Size = new System.Drawing.Size(269, 121);
            this.grpPassageTotaux.TabIndex = 1;
            this.grpPassageTotaux.TabStop = false;
            this.grpPassageTotaux.Text = "Totaux passage";
            // 
            // lblPassageSolde
            // 
            this.lblPassageSolde.BackColor = System.Drawing.Color.Transparent;
            this.lblPassageSolde.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPassageSolde.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassageSolde.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblPassageSolde.Location = new System.Drawing.Point(22, 75);
            this.lblPassageSolde.Name = "lblPassageSolde";
            this.lblPassageSolde.Size = new System.Drawing.Size(158, 33);
            this.lblPassageSolde.TabIndex = 74;
            this.lblPassageSolde.Tag = "solde_entree_cli";
            this.lblPassageSolde.Text = "0";
            this.lblPassageSolde.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(210, 75);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(51, 41);
            this.pictureBox5.TabIndex = 77;
            this.pictureBox5.TabStop = false;
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Font = new System.Drawing.Font("Palatino Linotype", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label21.Location = new System.Drawing.Point(181, 74);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(36, 33);
            this.label21.TabIndex = 75;
            this.label21.Tag = "";
            this.label21.Text = "€";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(186, 33);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(30, 33);
            this.pictureBox6.TabIndex = 76;
            this.pictureBox6.TabStop = false;
            // 
            // lblPassagePoints
            // 
            this.lblPassagePoints.BackColor = System.Drawing.Color.Transparent;
            this.lblPassagePoints.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPassagePoints.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassagePoints.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblPassagePoints.Location = new System.Drawing.Point(22, 33);
            this.lblPassagePoints.Name = "lblPassagePoints";
            this.lblPassagePoints.Size = new System.Drawing.Size(158, 33);
            this.lblPassagePoints.TabIndex = 73;
            this.lblPassagePoints.Tag = "points_entree_cli";
            this.lblPassagePoints.Text = "0";
            this.lblPassagePoints.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpMontant
            // 
            this.grpMontant.Controls.Add(this.txtMontantDep);
            this.grpMontant.Controls.Add(this.btnValidDepense);
            this.grpMontant.Font = new System.Drawing.Font("Arial Narrow", 14.25F, System.Drawing.FontStyle.Bold);
            this.grpMontant.ForeColor = System.Drawing.Color.Red;
            this.grpMontant.Location = new System.Drawing.Point(295, 177);
            this.grpMontant.Name = "grpMontant";
            this.grpMontant.Size = new System.Drawing.Size(269, 93);
            this.grpMontant.TabIndex = 0;
            this.grpMontant.TabStop = false;
            this.grpMontant.Text = "Montant dépensé";
            // 
            // txtMontantDep
            // 
            this.txtMontantDep.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            this.txtMontantDep.Location = new System.Drawing.Point(6, 32);
            this.txtMontantDep.Name = "txtMontantDep";
            this.txtMontantDep.Size = new System.Drawing.Size(200, 38);
            this.txtMontantDep.TabIndex = 0;
            this.txtMontantDep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtMontantDep.Enter += new System.EventHandler(this.txtMontantDep_Enter);
            this.txtMontantDep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMontantDep_KeyPress);
            this.txtMontantDep.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMontantDep_KeyUp);
            this.txtMontantDep.Leave += new System.EventHandler(this.txtMontantDep_Leave);
            // 
            // btnValidDepense
            // 
            this.btnValidDepense.Image = global::FidelTools.Properties.Resources.dialog_ok;
            this.btnValidDepense.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnValidDepense.Location = new System.Drawing.Point(212, 20);
            this.btnValidDepense.Name = "btnValidDepense";
            this.btnValidDepense.Size = new System.Drawing.Size(51, 64);
            this.btnValidDepense.TabIndex = 1;
            this.btnValidDepense.UseVisualStyleBackColor = true;
            this.btnValidDepense.Click += new System.EventHandler(this.btnValidDepense_Click);
            // 
            // pnlEntree
            // 
            this.pnlEntree.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.pnlEntree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlEntree.Controls.Add(this.btEntree);
            this.pnlEntree.Controls.Add(this.lblLastEntree);
            this.pnlEntree.Controls.Add(this.label20);
            this.pnlEntree.Font = new System.Drawing.Font("Arial", 8.25F);
            this.pnlEntree.Location = new System.Drawing.Point(3, 146);
            this.pnlEntree.Name = "pnlEntree";
            this.pnlEntree.Size = new System.Drawing.Size(269, 121);
            this.pnlEntree.TabIndex = 28;
            // 
            // btEntree
            // 
            this.btEntree.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.btEntree.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.btEntree.Location = new System.Drawing.Point(7, 40);
            this.btEntree.Name = "btEntree";
            this.btEntree.Size = new System.Drawing.Size(252, 73);
            this.btEntree.TabIndex = 26;
            this.btEntree.Text = "VALIDER ENTREE";
            this.btEntree.UseVisualStyleBackColor = true;
            this.btEntree.Click += new System.EventHandler(this.btEntree_Click);
            // 
            // lblLastEntree
            // 
            this.lblLastEntree.AutoSize = true;
            this.lblLastEntree.BackColor = System.Drawing.Color.Transparent;
            this.lblLastEntree.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.lblLastEntree.ForeColor = System.Drawing.Color.Green;
            this.lblLastEntree.Location = new System.Drawing.Point(135, 6);
            this.lblLastEntree.Name = "lblLastEntree";
            this.lblLastEntree.Size = new System.Drawing.Size(102, 22);
            this.lblLastEntree.TabIndex = 25;
            this.lblLastEntree.Tag = "";
            this.lblLastEntree.Text = "22 heures";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label20.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.label20.Location = new System.Drawing.Point(3, 8);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(126, 19);
            this.label20.TabIndex = 24;
            this.label20.Tag = "";
            this.label20.Text = "Dernière entrée";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(5, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(358, 272);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Tag = "photo_cli";
            // 
            // controleClavierAlpha1
            // 
            this.controleClavierAlpha1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.controleClavierAlpha1.BackGroundColorButtonsAlpha = System.Drawing.Color.Gainsboro;
            this.controleClavierAlpha1.BackGroundColorButtonsControl = System.Drawing.Color.Gainsboro;
            this.controleClavierAlpha1.BackGroundColorButtonsNumeric = System.Drawing.Color.Gainsboro;
            this.controleClavierAlpha1.BackGroundColorButtonsSpecial = System.Drawing.Color.Gainsboro;
            this.controleClavierAlpha1.BackGroundColorControlAlpha = System.Drawing.Color.WhiteSmoke;
            this.controleClavierAlpha1.BackGroundColorControlNumeric = System.Drawing.Color.WhiteSmoke;
            this.controleClavierAlpha1.DisplayZoneTexte = true;
            this.controleClavierAlpha1.ForeGroundColorButtonsAlpha = System.Drawing.Color.SteelBlue;
            this.controleClavierAlpha1.ForeGroundColorButtonsControl = System.Drawing.Color.SteelBlue;
            this.controleClavierAlpha1.ForeGroundColorButtonsNumeric = System.Drawing.Color.Navy;
            this.controleClavierAlpha1.ForeGroundColorButtonsSpecial = System.Drawing.Color.Navy;
            this.controleClavierAlpha1.isNumeric = true;
            this.controleClavierAlpha1.Location = new System.Drawing.Point(600, 197);
            this.controleClavierAlpha1.Name = "controleClavierAlpha1";
            this.controleClavierAlpha1.Size = new System.Drawing.Size(443, 365);
            this.controleClavierAlpha1.TabIndex = 29;
            this.controleClavierAlpha1.TabStop = false;
            this.controleClavierAlpha1.Value = "";
            this.controleClavierAlpha1.BoutonKey_Click += new ControleClavierAlpha.ButtonClickHandler(this.controleClavierAlpha1_BoutonKey_Click);
            this.controleClavierAlpha1.BoutonKey_Move += new ControleClavierAlpha.ButtonMoveHandler(this.controleClavierAlpha1_BoutonKey_Move);
            // 
            // pnlSaisie
            // 
            this.pnlSaisie.BackColor = System.Drawing.Color.Transparent;
            this.pnlSaisie.Controls.Add(this.grpPassageTotaux);
            this.pnlSaisie.Controls.Add(this.pnlEntree);
            this.pnlSaisie.Controls.Add(this.grpDepenseTotaux);
            this.pnlSaisie.Controls.Add(this.grpMontant);
            this.pnlSaisie.Location = new System.Drawing.Point(4, 281);
            this.pnlSaisie.Name = "pnlSaisie";
            this.pnlSaisie.Size = new System.Drawing.Size(584, 281);
            this.pnlSaisie.TabIndex = 0;
            // 
            // btFicheClient
            // 
            this.btFicheClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btFicheClient.Image = global::FidelTools.Properties.Resources.im_msn;
            this.btFicheClient.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btFicheClient.Location = new System.Drawing.Point(539, 12);
            this.btFicheClient.Name = "btFicheClient";
            this.btFicheClient.Size = new System.Drawing.Size(112, 38);
            this.btFicheClient.TabIndex = 15;
            this.btFicheClient.Text = "Voir la fiche client";
            this.btFicheClient.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btFicheClient.UseVisualStyleBackColor = true;
            this.btFicheClient.Click += new System.EventHandler(this.btFicheClient_Click);
            // 
            // panelTest
            // 
            this.panelTest.BackColor = System.Drawing.Color.Blue;
            this.panelTest.Controls.Add(this.btFicheClient);
            this.panelTest.Controls.Add(this.ctl5);
            this.panelTest.Controls.Add(this.lblTitre);
            this.panelTest.Location = new System.Drawing.Point(369, 0);
            this.panelTest.Name = "panelTest";
            this.panelTest.Size = new System.Drawing.Size(664, 71);
            this.panelTest.TabIndex = 19;
            // 
            // ctl5
            // 
            this.ctl5.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl5.ForeColor = System.Drawing.Color.Green;
            this.ctl5.Image = ((System.Drawing.Image)(resources.GetObject("ctl5.Image")));
            this.ctl5.Location = new System.Drawing.Point(970, 3);
            this.ctl5.Name = "ctl5";
            this.ctl5.Size = new System.Drawing.Size(64, 64);
            this.ctl5.TabIndex = 51;
            this.ctl5.Tag = "CLEAR";
            this.ctl5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctl5.UseVisualStyleBackColor = true;
            this.ctl5.Click += new System.EventHandler(this.ctl5_Click);
            // 
            // lblTitre
            // 
            this.lblTitre.BackColor = System.Drawing.Color.Transparent;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.Color.White;
            this.lblTitre.Location = new System.Drawing.Point(14, 9);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(626, 50);
            this.lblTitre.TabIndex = 0;
            this.lblTitre.Text = "Fidélisation";
            this.lblTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmFideliser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1042, 562);
            this.Controls.Add(this.pnlSaisie);
            this.Controls.Add(this.controleClavierAlpha1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panelResumeClient);
            this.Controls.Add(this.panelTest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFideliser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fidélisation";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFideliser_FormClosing);
            this.Load += new System.EventHandler(this.FrmFideliser_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmFideliser_Paint);
            this.Resize += new System.EventHandler(this.FrmFideliser_Resize);
            this.panelResumeClient.ResumeLayout(false);
            this.panelResumeClient.PerformLayout();
            this.grpDepenseTotaux.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.grpPassageTotaux.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.grpMontant.ResumeLayout(false);
            this.grpMontant.PerformLayout();
            this.pnlEntree.ResumeLayout(false);
            this.pnlEntree.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlSaisie.ResumeLayout(false);
            this.panelTest.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.Panel panelResumeClient;
        private System.Windows.Forms.Label lblNom;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label txtNeLe;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btFicheClient;
        private System.Windows.Forms.Timer tmrAutoClose;
        private System.Windows.Forms.Label lblDepensePoints;
        private System.Windows.Forms.GroupBox grpDepenseTotaux;
        private System.Windows.Forms.GroupBox grpPassageTotaux;
        private System.Windows.Forms.Label lblDepenseSolde;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox grpMontant;
        private System.Windows.Forms.Button btnValidDepense;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Panel pnlEntree;
        private System.Windows.Forms.Button btEntree;
        private System.Windows.Forms.Label lblLastEntree;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label lblPassagePoints;
        private System.Windows.Forms.Label lblPassageSolde;
        private ControleClavierAlpha controleClavierAlpha1;
        private System.Windows.Forms.Button ctl5;
        private FourColorPanel panelTest;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel pnlSaisie;
        private ControleMedias controleMedias1;
        private System.Windows.Forms.TextBox txtMontantDep;
    }
}
