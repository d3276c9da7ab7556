namespace ControleConfigWO
{
    partial class ControleConfigWO
    {
        /// <summary>
        /// Ends with ResumeLayout and EndInit calls, so set new properties before them.
        /// </summary>
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControleConfigWO));
            this.tabPageInfosMaj.Controls.Add(this.grpMajWo);
            this.tabPageInfosMaj.Location = new System.Drawing.Point(4, 22);
            this.tabPageInfosMaj.Name = "tabPageInfosMaj";
            this.tabPageInfosMaj.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInfosMaj.Size = new System.Drawing.Size(953, 522);
            this.tabPageInfosMaj.TabIndex = 1;
            this.tabPageInfosMaj.Text = "Mises à jour";
            this.tabPageInfosMaj.UseVisualStyleBackColor = true;
            // 
            // grpMajWo
            // 
            this.grpMajWo.Controls.Add(this.lblMajDate0);
            this.grpMajWo.Controls.Add(this.lblMaj0);
            this.grpMajWo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpMajWo.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.grpMajWo.Location = new System.Drawing.Point(3, 3);
            this.grpMajWo.Name = "grpMajWo";
            this.grpMajWo.Size = new System.Drawing.Size(947, 516);
            this.grpMajWo.TabIndex = 31;
            this.grpMajWo.TabStop = false;
            this.grpMajWo.Text = "Mise à jours WO";
            // 
            // lblMajDate0
            // 
            this.lblMajDate0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMajDate0.Font = new System.Drawing.Font("Arial", 10F);
            this.lblMajDate0.ForeColor = System.Drawing.Color.Red;
            this.lblMajDate0.Location = new System.Drawing.Point(181, 29);
            this.lblMajDate0.Name = "lblMajDate0";
            this.lblMajDate0.Size = new System.Drawing.Size(134, 21);
            this.lblMajDate0.TabIndex = 1;
            this.lblMajDate0.Text = "16/12/2016 10:00";
            this.lblMajDate0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMaj0
            // 
            this.lblMaj0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblMaj0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMaj0.Font = new System.Drawing.Font("Arial", 9F);
            this.lblMaj0.Location = new System.Drawing.Point(8, 29);
            this.lblMaj0.Name = "lblMaj0";
            this.lblMaj0.Size = new System.Drawing.Size(307, 21);
            this.lblMaj0.TabIndex = 0;
            this.lblMaj0.Text = "Module";
            this.lblMaj0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.cboPosteSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPosteSystem.FormattingEnabled = true;
            this.cboPosteSystem.Location = new System.Drawing.Point(191, 15);
            this.cboPosteSystem.Name = "cboPosteSystem";
            this.cboPosteSystem.Size = new System.Drawing.Size(229, 21);
            this.cboPosteSystem.TabIndex = 80;
            this.cboPosteSystem.Tag = "";
            this.cboPosteSystem.SelectedIndexChanged += new System.EventHandler(this.cboPosteSystem_SelectedIndexChanged);
            // 
            // label136
            // 
            this.label136.AutoSize = true;
            this.label136.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label136.ForeColor = System.Drawing.Color.Red;
            this.label136.Location = new System.Drawing.Point(25, 18);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(160, 13);
            this.label136.TabIndex = 79;
            this.label136.Text = "Configuration pour le poste";


            this.tabPageUtilitaires.Controls.Add(this.ctlAskIp);
            this.tabPageUtilitaires.Controls.Add(this.pnlConfigUtilitaires);
            this.tabPageUtilitaires.Location = new System.Drawing.Point(4, 22);
            this.tabPageUtilitaires.Name = "tabPageUtilitaires";
            this.tabPageUtilitaires.Size = new System.Drawing.Size(973, 605);
            this.tabPageUtilitaires.TabIndex = 4;
            this.tabPageUtilitaires.Text = "Utilitaires";
            this.tabPageUtilitaires.UseVisualStyleBackColor = true;
            // 
            // ctlAskIp
            // 
            this.ctlAskIp.BackColor = System.Drawing.Color.Teal;
            this.ctlAskIp.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctlAskIp.Location = new System.Drawing.Point(11, 473);
            this.ctlAskIp.Name = "ctlAskIp";
            this.ctlAskIp.Padding = new System.Windows.Forms.Padding(3);
            this.ctlAskIp.Size = new System.Drawing.Size(136, 33);
            this.ctlAskIp.TabIndex = 81;
            this.ctlAskIp.Visible = false;
            this.ctlAskIp.SetIp += new ControleAskIp.ControleAskIp.SetIpkHandler(this.ctlAskIp_SetIp);
            // 
            // pnlConfigUtilitaires
            // 
            this.pnlConfigUtilitaires.Controls.Add(this.grpSupHis);
            this.pnlConfigUtilitaires.Controls.Add(this.gpBDD);
            this.pnlConfigUtilitaires.Controls.Add(this.groupBox4);
            this.pnlConfigUtilitaires.Controls.Add(this.pnlConfigBdd);
            this.pnlConfigUtilitaires.Controls.Add(this.label21);
            this.pnlConfigUtilitaires.Location = new System.Drawing.Point(3, 3);
            this.pnlConfigUtilitaires.Name = "pnlConfigUtilitaires";
            this.pnlConfigUtilitaires.Size = new System.Drawing.Size(775, 442);
            this.pnlConfigUtilitaires.TabIndex = 80;
            // 
            // grpSupHis
            // 
            this.grpSupHis.Controls.Add(this.btSupHisHelp);
            this.grpSupHis.Controls.Add(this.dtpSupHis);
            this.grpSupHis.Controls.Add(this.lblSupHis);
            this.grpSupHis.Controls.Add(this.btSupHis);
            this.grpSupHis.Font = new System.Drawing.Font("Arial", 9F);
            this.grpSupHis.Location = new System.Drawing.Point(292, 311);
            this.grpSupHis.Name = "grpSupHis";
            this.grpSupHis.Size = new System.Drawing.Size(461, 53);
            this.grpSupHis.TabIndex = 18;
            this.grpSupHis.TabStop = false;
            this.grpSupHis.Text = "Supression historiques";
            // 
            // btSupHisHelp
            // 
            this.btSupHisHelp.Image = global::ControleConfigWO.Properties.Resources.about;
            this.btSupHisHelp.Location = new System.Drawing.Point(379, 23);
            this.btSupHisHelp.Name = "btSupHisHelp";
            this.btSupHisHelp.Size = new System.Drawing.Size(37, 23);
            this.btSupHisHelp.TabIndex = 20;
            this.toolTip1.SetToolTip(this.btSupHisHelp, "Voir la date de début des historiques");
            this.btSupHisHelp.UseVisualStyleBackColor = true;
            this.btSupHisHelp.Click += new System.EventHandler(this.btSupHisHelp_Click);
            // 
            // dtpSupHis
            // 
            this.dtpSupHis.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpSupHis.Location = new System.Drawing.Point(268, 24);
            this.dtpSupHis.Name = "dtpSupHis";
            this.dtpSupHis.Size = new System.Drawing.Size(104, 21);
            this.dtpSupHis.TabIndex = 19;
            // 
            // lblSupHis
            // 
            this.lblSupHis.AutoSize = true;
            this.lblSupHis.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSupHis.Location = new System.Drawing.Point(188, 27);
            this.lblSupHis.Name = "lblSupHis";
            this.lblSupHis.Size = new System.Drawing.Size(73, 15);
            this.lblSupHis.TabIndex = 18;
            this.lblSupHis.Text = "antérieurs à";
            // 
            // btSupHis
            // 
            this.btSupHis.ForeColor = System.Drawing.Color.DarkRed;
            this.btSupHis.Location = new System.Drawing.Point(16, 22);
            this.btSupHis.Name = "btSupHis";
            this.btSupHis.Size = new System.Drawing.Size(162, 24);
            this.btSupHis.TabIndex = 17;
            this.btSupHis.Text = "Supprimer les historiques";
            this.toolTip1.SetToolTip(this.btSupHis, "Supprimer les histroique antérieurs à une date");
            this.btSupHis.UseVisualStyleBackColor = true;
            this.btSupHis.Click += new System.EventHandler(this.btSupHis_Click);
            // 
            // gpBDD
            // 
            this.gpBDD.Controls.Add(this.btDelRegistre);
            this.gpBDD.Controls.Add(this.btImportPhotos);
            this.gpBDD.Controls.Add(this.btDelDoublons);
            this.gpBDD.Controls.Add(this.btRequest);
            this.gpBDD.Controls.Add(this.button7);
            this.gpBDD.Controls.Add(this.btnAvanceBDD);
            this.gpBDD.Controls.Add(this.btnImport);
            this.gpBDD.Controls.Add(this.textBox1);
            this.gpBDD.Controls.Add(this.btnSetChampsSpeciaux);
            this.gpBDD.Controls.Add(this.txtChampsSpeciaux);
            this.gpBDD.Location = new System.Drawing.Point(292, 25);
            this.gpBDD.Name = "gpBDD";
            this.gpBDD.Size = new System.Drawing.Size(461, 269);
            this.gpBDD.TabIndex = 77;
            this.gpBDD.TabStop = false;
            this.gpBDD.Text = "Actions sur la base de données";
            // 
            // btDelRegistre
            // 
            this.btDelRegistre.ForeColor = System.Drawing.Color.DarkRed;
            this.btDelRegistre.Location = new System.Drawing.Point(18, 204);
            this.btDelRegistre.Name = "btDelRegistre";
            this.btDelRegistre.Size = new System.Drawing.Size(178, 24);
            this.btDelRegistre.TabIndex = 17;
            this.btDelRegistre.Text = "Supprimer infos registres";
            this.btDelRegistre.UseVisualStyleBackColor = true;
            this.btDelRegistre.Click += new System.EventHandler(this.btDelRegistre_Click);
            // 
            // btImportPhotos
            // 
            this.btImportPhotos.ForeColor = System.Drawing.Color.DarkRed;
            this.btImportPhotos.Location = new System.Drawing.Point(268, 204);
            this.btImportPhotos.Name = "btImportPhotos";
            this.btImportPhotos.Size = new System.Drawing.Size(178, 24);
            this.btImportPhotos.TabIndex = 10;
            this.btImportPhotos.Text = "Importer les photos";
            this.btImportPhotos.UseVisualStyleBackColor = true;
            this.btImportPhotos.Click += new System.EventHandler(this.btImportPhotos_Click);
            // 
            // btDelDoublons
            // 
            this.btDelDoublons.ForeColor = System.Drawing.Color.DarkRed;
            this.btDelDoublons.Location = new System.Drawing.Point(268, 168);
            this.btDelDoublons.Name = "btDelDoublons";
            this.btDelDoublons.Size = new System.Drawing.Size(178, 24);
            this.btDelDoublons.TabIndex = 16;
            this.btDelDoublons.Text = "Supprimer les doublons";
            this.btDelDoublons.UseVisualStyleBackColor = true;
            this.btDelDoublons.Click += new System.EventHandler(this.btDelDoublons_Click);
            // 
            // btRequest
            // 
            this.btRequest.ForeColor = System.Drawing.Color.DarkRed;
            this.btRequest.Location = new System.Drawing.Point(18, 168);
            this.btRequest.Name = "btRequest";
            this.btRequest.Size = new System.Drawing.Size(178, 24);
            this.btRequest.TabIndex = 15;
            this.btRequest.Text = "Créer une requête";
            this.btRequest.UseVisualStyleBackColor = true;
            this.btRequest.Click += new System.EventHandler(this.btRequest_Click);
            // 
            // button7
            // 
            this.button7.ForeColor = System.Drawing.Color.DarkRed;
            this.button7.Location = new System.Drawing.Point(18, 132);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(178, 24);
            this.button7.TabIndex = 6;
            this.button7.Text = "Tout synchroniser";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // btnAvanceBDD
            // 
            this.btnAvanceBDD.ForeColor = System.Drawing.Color.DarkRed;
            this.btnAvanceBDD.Location = new System.Drawing.Point(266, 132);
            this.btnAvanceBDD.Name = "btnAvanceBDD";
            this.btnAvanceBDD.Size = new System.Drawing.Size(178, 24);
            this.btnAvanceBDD.TabIndex = 5;
            this.btnAvanceBDD.Text = "Initaliser registre";
            this.toolTip1.SetToolTip(this.btnAvanceBDD, "Supprimer les entrées de la base de registre");
            this.btnAvanceBDD.UseVisualStyleBackColor = true;
            this.btnAvanceBDD.Click += new System.EventHandler(this.btnAvanceBDD_Click);
            // 
            // btnImport
            // 
            this.btnImport.ForeColor = System.Drawing.Color.DarkRed;
            this.btnImport.Location = new System.Drawing.Point(266, 87);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(178, 24);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "Importer des données";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.ForeColor = System.Drawing.Color.SteelBlue;
            this.textBox1.Location = new System.Drawing.Point(18, 66);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(426, 35);
            this.textBox1.TabIndex = 4;
            this.textBox1.Text = "L\'import de données vous permet d\'insérer des données dans la base de données à p" +
                "artir d\'un fichier CSV";
            // 
            // btnSetChampsSpeciaux
            // 
            this.btnSetChampsSpeciaux.ForeColor = System.Drawing.Color.DarkRed;
            this.btnSetChampsSpeciaux.Location = new System.Drawing.Point(266, 37);
            this.btnSetChampsSpeciaux.Name = "btnSetChampsSpeciaux";
            this.btnSetChampsSpeciaux.Size = new System.Drawing.Size(178, 23);
            this.btnSetChampsSpeciaux.TabIndex = 0;
            this.btnSetChampsSpeciaux.Text = "Modifier les champs personnalisés";
            this.btnSetChampsSpeciaux.UseVisualStyleBackColor = true;
            this.btnSetChampsSpeciaux.Click += new System.EventHandler(this.btnSetChampsSpeciaux_Click);
            // 
            // txtChampsSpeciaux
            // 
            this.txtChampsSpeciaux.BackColor = System.Drawing.Color.White;
            this.txtChampsSpeciaux.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtChampsSpeciaux.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtChampsSpeciaux.ForeColor = System.Drawing.Color.SteelBlue;
            this.txtChampsSpeciaux.Location = new System.Drawing.Point(18, 19);
            this.txtChampsSpeciaux.Multiline = true;
            this.txtChampsSpeciaux.Name = "txtChampsSpeciaux";
            this.txtChampsSpeciaux.ReadOnly = true;
            this.txtChampsSpeciaux.Size = new System.Drawing.Size(432, 34);
            this.txtChampsSpeciaux.TabIndex = 2;
            this.txtChampsSpeciaux.Text =
                "Les champs personnalisés vous permettent de stocker des informations supplémentaires dans" +
                " les fiches clients";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox4.Controls.Add(this.label159);
            this.groupBox4.Controls.Add(this.txtValPoint);
            this.groupBox4.Controls.Add(this.lblValCheque);
            this.groupBox4.Controls.Add(this.chkRazSolde);
            this.groupBox4.Controls.Add(this.btMajSoldes);
            this.groupBox4.Controls.Add(this.txtValCheque);
            this.groupBox4.Location = new System.Drawing.Point(292, 372);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(461, 57);
            this.groupBox4.TabIndex = 79;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Synchronization Soldes et Points";
            // 
            // label159
            // 
            this.label159.AutoSize = true;
            this.label159.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label159.ForeColor = System.Drawing.Color.SteelBlue;
            this.label159.Location = new System.Drawing.Point(320, 13);
            this.label159.Name = "label159";
            this.label159.Size = new System.Drawing.Size(57, 13);
            this.label159.TabIndex = 38;
            this.label159.Text = "Val point";
            this.toolTip1.SetToolTip(this.label159, "Valeur du chèque de fidélité");
            // 
            // txtValPoint
            // 
            this.txtValPoint.BackColor = System.Drawing.Color.White;
            this.txtValPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValPoint.Location = new System.Drawing.Point(320, 29);
            this.txtValPoint.MaxLength = 6;
            this.txtValPoint.Name = "txtValPoint";
            this.txtValPoint.Size = new System.Drawing.Size(57, 20);
            this.txtValPoint.TabIndex = 37;
            // 
            // lblValCheque
            // 
            this.lblValCheque.AutoSize = true;
            this.lblValCheque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValCheque.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblValCheque.Location = new System.Drawing.Point(203, 13);
            this.lblValCheque.Name = "lblValCheque";
            this.lblValCheque.Size = new System.Drawing.Size(71, 13);
            this.lblValCheque.TabIndex = 36;
            this.lblValCheque.Text = "Val chèque";
            this.toolTip1.SetToolTip(this.lblValCheque, "Valeur du chèque de fidélité");
            // 
            // chkRazSolde
            // 
            this.chkRazSolde.AutoSize = true;
            this.chkRazSolde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkRazSolde.ForeColor = System.Drawing.Color.Red;
            this.chkRazSolde.Location = new System.Drawing.Point(383, 25);
            this.chkRazSolde.Name = "chkRazSolde";
            this.chkRazSolde.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkRazSolde.Size = new System.Drawing.Size(51, 17);
            this.chkRazSolde.TabIndex = 33;
            this.chkRazSolde.Text = "RAZ";
            this.toolTip1.SetToolTip(this.chkRazSolde, "Met le solde inférieur à la valeur du chèque");
            this.chkRazSolde.UseVisualStyleBackColor = true;
            // 
            // btMajSoldes
            // 
            this.btMajSoldes.ForeColor = System.Drawing.Color.DarkRed;
            this.btMajSoldes.Location = new System.Drawing.Point(6, 24);
            this.btMajSoldes.Name = "btMajSoldes";
            this.btMajSoldes.Size = new System.Drawing.Size(170, 24);
            this.btMajSoldes.TabIndex = 17;
            this.btMajSoldes.Text = "Mise à jour soldes et des points";
            this.btMajSoldes.UseVisualStyleBackColor = true;
            this.btMajSoldes.Click += new System.EventHandler(this.btMajSoldes_Click);
            // 
            // txtValCheque
            // 
            this.txtValCheque.BackColor = System.Drawing.Color.White;
            this.txtValCheque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValCheque.Location = new System.Drawing.Point(206, 29);
            this.txtValCheque.MaxLength = 6;
            this.txtValCheque.Name = "txtValCheque";
            this.txtValCheque.Size = new System.Drawing.Size(68, 20);
            this.txtValCheque.TabIndex = 31;
            // 
            // pnlConfigBdd
            // 
            this.pnlConfigBdd.Controls.Add(this.pictureBox1);
            this.pnlConfigBdd.Controls.Add(this.btnSetIPServer);
            this.pnlConfigBdd.Controls.Add(this.btnModifierOrdreCols);
            this.pnlConfigBdd.Controls.Add(this.groupBox2);
            this.pnlConfigBdd.Location = new System.Drawing.Point(8, 9);
            this.pnlConfigBdd.Name = "pnlConfigBdd";
            this.pnlConfigBdd.Size = new System.Drawing.Size(222, 365);
            this.pnlConfigBdd.TabIndex = 76;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(41, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(138, 127);
            this.pictureBox1.TabIndex = 58;
            this.pictureBox1.TabStop = false;
            // 
            // btnSetIPServer
            // 
            this.btnSetIPServer.Font = new System.Drawing.Font("Microsoft Tai Le", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetIPServer.Location = new System.Drawing.Point(15, 142);
            this.btnSetIPServer.Name = "btnSetIPServer";
            this.btnSetIPServer.Size = new System.Drawing.Size(184, 23);
            this.btnSetIPServer.TabIndex = 67;
            this.btnSetIPServer.Text = "Changer Adresse IP Serveur";
            this.btnSetIPServer.UseVisualStyleBackColor = true;
            this.btnSetIPServer.Click += new System.EventHandler(this.btnSetIPServer_Click);
            // 
            // btnModifierOrdreCols
            // 
            this.btnModifierOrdreCols.Location = new System.Drawing.Point(15, 171);
            this.btnModifierOrdreCols.Name = "btnModifierOrdreCols";
            this.btnModifierOrdreCols.Size = new System.Drawing.Size(184, 23);
            this.btnModifierOrdreCols.TabIndex = 63;
            this.btnModifierOrdreCols.Text = "Modifier l'ordre des colonnes";
            this.btnModifierOrdreCols.UseVisualStyleBackColor = true;
            this.btnModifierOrdreCols.Click += new System.EventHandler(this.btnModifierOrdreCols_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btRestoreFTP);
            this.groupBox2.Controls.Add(this.btRestoreLocal);
            this.groupBox2.Controls.Add(this.prgbBackupBdd);
            this.groupBox2.Controls.Add(this.btBackup);
            this.groupBox2.Font = new System.Drawing.Font("Arial Narrow", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(9, 209);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(202, 146);
            this.groupBox2.TabIndex = 68;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Base de données";
            // 
            // btRestoreFTP
            // 
            this.btRestoreFTP.Font = new System.Drawing.Font("Microsoft Tai Le", 9F, System.Drawing.FontStyle.Regular, 
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btRestoreFTP.Location = new System.Drawing.Point(14, 83);
            this.btRestoreFTP.Name = "btRestoreFTP";
            this.btRestoreFTP.Size = new System.Drawing.Size(178, 23);
            this.btRestoreFTP.TabIndex = 24;
            this.btRestoreFTP.Text = "Restauration FTP";
            this.btRestoreFTP.UseVisualStyleBackColor = true;
            this.btRestoreFTP.Click += new System.EventHandler(this.btRestoreFTP_Click);
            // 
            // btRestoreLocal
            // 
            this.btRestoreLocal.Font = new System.Drawing.Font("Microsoft Tai Le", 9F, System.Drawing.FontStyle.Regular, 
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btRestoreLocal.Location = new System.Drawing.Point(14, 53);
            this.btRestoreLocal.Name = "btRestoreLocal";
            this.btRestoreLocal.Size = new System.Drawing.Size(178, 23);
            this.btRestoreLocal.TabIndex = 23;
            this.btRestoreLocal.Text = "Restauration Locale";
            this.btRestoreLocal.UseVisualStyleBackColor = true;
            this.btRestoreLocal.Click += new System.EventHandler(this.btRestore_Click);
            // 
            // prgbBackupBdd
            // 
            this.prgbBackupBdd.Location = new System.Drawing.Point(13, 115);
            this.prgbBackupBdd.Name = "prgbBackupBdd";
            this.prgbBackupBdd.Size = new System.Drawing.Size(177, 22);
            this.prgbBackupBdd.TabIndex = 23;
            this.prgbBackupBdd.Visible = false;
            // 
            // btBackup
            // 
            this.btBackup.Font = new System.Drawing.Font("Microsoft Tai Le", 9F, System.Drawing.FontStyle.Regular, 
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btBackup.Location = new System.Drawing.Point(14, 23);
            this.btBackup.Name = "btBackup";
            this.btBackup.Size = new System.Drawing.Size(178, 23);
            this.btBackup.TabIndex = 22;
            this.btBackup.Text = "Sauvegarder vos données";
            this.btBackup.UseVisualStyleBackColor = true;
            this.btBackup.Click += new System.EventHandler(this.btBackup_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.Red;
            this.label21.Location = new System.Drawing.Point(311, 6);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(425, 13);
            this.label21.TabIndex = 78;
            this.label21.Text = "Attention, ces fonctionnalités peuvent engendrer des pertes irrémédiables";
            // 
            // chkSetAdoAccomp
            // 
            this.chkSetAdoAccomp.AutoSize = true;
            this.chkSetAdoAccomp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSetAdoAccomp.ForeColor = System.Drawing.Color.SteelBlue;
            this.chkSetAdoAccomp.Location = new System.Drawing.Point(1018, 238);
            this.chkSetAdoAccomp.Name = "chkSetAdoAccomp";
            this.chkSetAdoAccomp.Size = new System.Drawing.Size(164, 17);
            this.chkSetAdoAccomp.TabIndex = 79;
            this.chkSetAdoAccomp.Tag = "aut_ado_accomp";
            this.chkSetAdoAccomp.Text = "Accompagnement ADOS";
            this.chkSetAdoAccomp.UseVisualStyleBackColor = true;
            this.chkSetAdoAccomp.Visible = false;
            this.chkSetAdoAccomp.CheckedChanged += new System.EventHandler(
                this.chkSetAdoAccomp_CheckedChanged);
            // 
            // grpImprimante
            // 
            this.grpImprimante.Controls.Add(this.label151);
            this.grpImprimante.Controls.Add(this.txtPrinterGen);
            this.grpImprimante.Controls.Add(this.label150);
            this.grpImprimante.Controls.Add(this.txtPrinterCnil);
            this.grpImprimante.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpImprimante.Location = new System.Drawing.Point(1004, 320);
            this.grpImprimante.Name = "grpImprimante";
            this.grpImprimante.Size = new System.Drawing.Size(276, 150);
            this.grpImprimante.TabIndex = 100;
            this.grpImprimante.TabStop = false;
            this.grpImprimante.Text = "Imprimantes";
            this.grpImprimante.Visible = false;
            // 
            // label151
            // 
            this.label151.BackColor = System.Drawing.Color.OldLace;
            this.label151.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label151.Location = new System.Drawing.Point(14, 33);
            this.label151.Name = "label151";
            this.label151.Size = new System.Drawing.Size(251, 20);
            this.label151.TabIndex = 89;
            this.label151.Text = "Générale";
            this.label151.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPrinterGen
            // 
            this.txtPrinterGen.BackColor = System.Drawing.SystemColors.Control;
            this.txtPrinterGen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtPrinterGen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPrinterGen.ForeColor = System.Drawing.Color.Black;
            this.txtPrinterGen.Location = new System.Drawing.Point(14, 52);
            this.txtPrinterGen.MaxLength = 50;
            this.txtPrinterGen.Name = "txtPrinterGen";
            this.txtPrinterGen.ReadOnly = true;
            this.txtPrinterGen.Size = new System.Drawing.Size(251, 20);
            this.txtPrinterGen.TabIndex = 88;
            this.txtPrinterGen.Tag = "Imprimante_gen";
            this.txtPrinterGen.Click += new System.EventHandler(this.txtPrinterGen_Click);
            // 
            // label150
            // 
            this.label150.BackColor = System.Drawing.Color.OldLace;
            this.label150.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label150.Location = new System.Drawing.Point(14, 98);
            this.label150.Name = "label150";
            this.label150.Size = new System.Drawing.Size(251, 20);
            this.label150.TabIndex = 87;
            this.label150.Text = "Bon cnil";
            this.label150.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPrinterCnil
            // 
            this.txtPrinterCnil.BackColor = System.Drawing.SystemColors.Control;
            this.txtPrinterCnil.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtPrinterCnil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPrinterCnil.ForeColor = System.Drawing.Color.Black;
            this.txtPrinterCnil.Location = new System.Drawing.Point(14, 117);
            this.txtPrinterCnil.MaxLength = 50;
            this.txtPrinterCnil.Name = "txtPrinterCnil";
            this.txtPrinterCnil.ReadOnly = true;
            this.txtPrinterCnil.Size = new System.Drawing.Size(251, 20);
            this.txtPrinterCnil.TabIndex = 85;
            this.txtPrinterCnil.Tag = "Imprimante";
            this.txtPrinterCnil.Click += new System.EventHandler(this.txtPrinterCnil_Click);
            // 
            // tmrValueChanged
            // 
            this.tmrValueChanged.Interval = 200;
            this.tmrValueChanged.Tick += new System.EventHandler(this.tmrValueChanged_Tick);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // dlgFile
            // 
            this.dlgFile.FileName = "openFileDialog1";

            // 
            // ControleConfigWO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.grpImprimante);
            this.Controls.Add(this.tabControlConfig);
            this.Controls.Add(this.chkSetAdoAccomp);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ControleConfigWO";
            this.Size = new System.Drawing.Size(1078, 655);
            this.Load += new System.EventHandler(this.ControleConfigWO_Load);
            this.tabControlConfig.ResumeLayout(false);
            this.tabPageFid.ResumeLayout(false);
            this.tabPageFid.PerformLayout();
            this.pnlAddTypeFidel.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.pnlTypeFidel.ResumeLayout(false);
            this.pnlTypeFidel.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.gpPointsEuros.ResumeLayout(false);
            this.gpPointsEuros.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEurosParPoint)).EndInit();
            this.gpFidelParDepense.ResumeLayout(false);
            this.gpFidelParDepense.PerformLayout();
            this.grpFidelDepense.ResumeLayout(false);
            this.grpFidelDepense.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDepenseSeuil)).EndInit();
            this.panelAvecPalier.ResumeLayout(false);
            this.panelAvecPalier.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDepensePoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDepenseA)).EndInit();
            this.panelSansPalier.ResumeLayout(false);
            this.panelSansPalier.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown9)).EndInit();
            this.gpFidelParPassage.ResumeLayout(false);
            this.gpFidelParPassage.PerformLayout();
            this.grpParrinageValCheque.ResumeLayout(false);
            this.grpParrinageValCheque.PerformLayout();
            this.grpParrain.ResumeLayout(false);
            this.grpParrain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upParrainPts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udValeurCheque)).EndInit();
            this.grpFidelPassage.ResumeLayout(false);
            this.grpFidelPassage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPassageSeuil)).EndInit();
            this.gpOptionDate.ResumeLayout(false);
            this.gpOptionDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPtsOffertACetteDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPtsOffertParPassage)).EndInit();
            this.gpOptionJour.ResumeLayout(false);
            this.gpOptionJour.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDimanche)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSamedi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVendredi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numJeudi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMercredi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMardi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLundi)).EndInit();
            this.tabPageConfigGeneral.ResumeLayout(false);
            this.pnlConfigWO.ResumeLayout(false);
            this.pnlConfigWO.PerformLayout();
            this.grpEtabs.ResumeLayout(false);
            this.grpEtabs.PerformLayout();
            this.pnlLastSynchro.ResumeLayout(false);
            this.pnlLastSynchro.PerformLayout();
            this.grpIPS.ResumeLayout(false);
            this.grpIPS.PerformLayout();
            this.gpApparence.ResumeLayout(false);
            this.gpApparence.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            this.pnlWeb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCouleurForeColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCouleurBackColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCouleurFond)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.tabPageConfigLocal.ResumeLayout(false);
            this.tabPageConfigLocal.PerformLayout();
            this.pnlConfigLocal.ResumeLayout(false);
            this.pnlConfigLocal.PerformLayout();
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.pnlConfigPoste.ResumeLayout(false);
            this.pnlConfigPoste.PerformLayout();
            this.grpSync.ResumeLayout(false);
            this.grpSync.PerformLayout();
            this.grpSqlServer.ResumeLayout(false);
            this.grpSqlServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
            this.grpFidelLocal.ResumeLayout(false);
            this.grpFidelLocal.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upAppRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udAppClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoCloseDelai)).EndInit();
            this.tabPageTactile.ResumeLayout(false);
            this.tabPageTactile.PerformLayout();
            this.pnlTactile.ResumeLayout(false);
            this.grpTactile.ResumeLayout(false);
            this.grpTactile.PerformLayout();
            this.pnlFondEcran.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picFondVeille)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udTactileTemporisation)).EndInit();
            this.tabPageFicheClient.ResumeLayout(false);
            this.pnlFicheClient.ResumeLayout(false);
            this.pnlFicheClient.PerformLayout();
            this.pnlCnil.ResumeLayout(false);
            this.pnlCnil.PerformLayout();
            this.grpTctChampsObl.ResumeLayout(false);
            this.grpTctChampsObl.PerformLayout();
            this.grpFicheClient.ResumeLayout(false);
            this.grpFicheClient.PerformLayout();
            this.grpFcCommands.ResumeLayout(false);
            this.grpFcCommands.PerformLayout();
            this.grpFcPanneaux.ResumeLayout(false);
            this.grpFcPanneaux.PerformLayout();
            this.tabPageAdoAccomp.ResumeLayout(false);
            this.pnlAdoAccomp.ResumeLayout(false);
            this.pnlAdoAccomp.PerformLayout();
            this.grpAdoAccomp.ResumeLayout(false);
            this.grpAdoAccomp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            this.panel12.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.pnl_Ado_Actif.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.tabPageUtilisateurs.ResumeLayout(false);
            this.pnlNewUtilisateur.ResumeLayout(false);
            this.pnlNewUtilisateur.PerformLayout();
            this.pnlConfigUtilisateurs.ResumeLayout(false);
            this.pnlConfigUtilisateurs.PerformLayout();
            this.gpDroitsUser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbModeCaissier)).EndInit();
            this.pnlUser.ResumeLayout(false);
            this.pnlUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDebitSurCarte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            this.gpTypeCompte.ResumeLayout(false);
            this.gpTypeCompte.PerformLayout();
            this.tabPageSms.ResumeLayout(false);
            this.tabPageSms.PerformLayout();
            this.pnlStopSms.ResumeLayout(false);
            this.pnlStopSms.PerformLayout();
            this.pnlSmsModele.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.gpSMSFid.ResumeLayout(false);
            this.gpSMSFid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udSeuilSmsFid)).EndInit();
            this.gpSMSFete.ResumeLayout(false);
            this.gpSMSFete.PerformLayout();
            this.gpSMSAnniversaire.ResumeLayout(false);
            this.gpSMSAnniversaire.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udNbJoursAnniv)).EndInit();
            this.gpSMSNouvelleFiche.ResumeLayout(false);
            this.gpSMSNouvelleFiche.PerformLayout();
            this.tabPageMail.ResumeLayout(false);
            this.panelOptionsMails.ResumeLayout(false);
            this.panelOptionsMails.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            this.gpMailFete.ResumeLayout(false);
            this.gpMailFete.PerformLayout();
            this.gpMailAnniv.ResumeLayout(false);
            this.gpMailAnniv.PerformLayout();
            this.gpMailNouvelleFiche.ResumeLayout(false);
            this.gpMailNouvelleFiche.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.tabPageCoordonnees.ResumeLayout(false);
            this.panelInfos.ResumeLayout(false);
            this.panelInfos.PerformLayout();
            this.tabPageJournaux.ResumeLayout(false);
            this.tabPageSystem.ResumeLayout(false);
            this.tabPageSystem.PerformLayout();
            this.tabInfos.ResumeLayout(false);
            this.tabPageInfosSys.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.tabPageInfosMaj.ResumeLayout(false);
            this.grpMajWo.ResumeLayout(false);
            this.tabPageUtilitaires.ResumeLayout(false);
            this.pnlConfigUtilitaires.ResumeLayout(false);
            this.pnlConfigUtilitaires.PerformLayout();
            this.grpSupHis.ResumeLayout(false);
            this.grpSupHis.PerformLayout();
            this.gpBDD.ResumeLayout(false);
            this.gpBDD.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.pnlConfigBdd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.grpImprimante.ResumeLayout(false);
            this.grpImprimante.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


    }
}
