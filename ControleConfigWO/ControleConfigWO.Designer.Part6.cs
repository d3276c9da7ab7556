/*
 * Lays out the mail options, business details, logs and system-information tabs, and gives each
 * field a key string in its Tag.
 */
namespace ControleConfigWO
{
    partial class ControleConfigWO
    {
        /// <summary>
        /// The party, birthday and new-record template combos all reuse the loyalty combo's change
        /// handler.
        /// </summary>
        private void InitializeComponentPart6()
        {
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(61, 20);
            this.numericUpDown4.TabIndex = 3;
            this.numericUpDown4.Tag = "mail_option_fidelite_seuil";
            this.numericUpDown4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.ForeColor = System.Drawing.Color.SteelBlue;
            this.label35.Location = new System.Drawing.Point(9, 9);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(109, 13);
            this.label35.TabIndex = 80;
            this.label35.Text = "Options des mails";
            // 
            // chkMailOptionFete
            // 
            this.chkMailOptionFete.AutoSize = true;
            this.chkMailOptionFete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMailOptionFete.ForeColor = System.Drawing.Color.SteelBlue;
            this.chkMailOptionFete.Location = new System.Drawing.Point(9, 40);
            this.chkMailOptionFete.Name = "chkMailOptionFete";
            this.chkMailOptionFete.Size = new System.Drawing.Size(95, 17);
            this.chkMailOptionFete.TabIndex = 81;
            this.chkMailOptionFete.Tag = "mail_option_fete";
            this.chkMailOptionFete.Text = "Option Fête";
            this.chkMailOptionFete.UseVisualStyleBackColor = true;
            this.chkMailOptionFete.CheckedChanged += new System.EventHandler(this.chkMailOptionFete_CheckedChanged);
            // 
            // gpMailFete
            // 
            this.gpMailFete.Controls.Add(this.label89);
            this.gpMailFete.Controls.Add(this.comboModeleMailFete);
            this.gpMailFete.Controls.Add(this.label83);
            this.gpMailFete.Location = new System.Drawing.Point(1, 41);
            this.gpMailFete.Name = "gpMailFete";
            this.gpMailFete.Size = new System.Drawing.Size(476, 76);
            this.gpMailFete.TabIndex = 82;
            this.gpMailFete.TabStop = false;
            this.gpMailFete.Text = "";
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(8, 30);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(41, 13);
            this.label89.TabIndex = 0;
            this.label89.Text = "Modèle";
            // 
            // comboModeleMailFete
            // 
            this.comboModeleMailFete.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboModeleMailFete.Enabled = false;
            this.comboModeleMailFete.FormattingEnabled = true;
            this.comboModeleMailFete.Location = new System.Drawing.Point(80, 26);
            this.comboModeleMailFete.Name = "comboModeleMailFete";
            this.comboModeleMailFete.Size = new System.Drawing.Size(300, 21);
            this.comboModeleMailFete.TabIndex = 1;
            this.comboModeleMailFete.Tag = "mail_option_fete_modele";
            this.comboModeleMailFete.SelectedIndexChanged += new System.EventHandler(this.comboModeleMailFidelite_SelectedIndexChanged);
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.ForeColor = System.Drawing.Color.Gray;
            this.label83.Location = new System.Drawing.Point(8, 54);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(202, 13);
            this.label83.TabIndex = 2;
            this.label83.Text = "Envoyé automatiquement au client";
            // 
            // chkMailOptionAnniv
            // 
            this.chkMailOptionAnniv.AutoSize = true;
            this.chkMailOptionAnniv.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMailOptionAnniv.ForeColor = System.Drawing.Color.SteelBlue;
            this.chkMailOptionAnniv.Location = new System.Drawing.Point(9, 158);
            this.chkMailOptionAnniv.Name = "chkMailOptionAnniv";
            this.chkMailOptionAnniv.Size = new System.Drawing.Size(147, 17);
            this.chkMailOptionAnniv.TabIndex = 83;
            this.chkMailOptionAnniv.Tag = "mail_option_anniversaire";
            this.chkMailOptionAnniv.Text = "Option Anniversaire";
            this.chkMailOptionAnniv.UseVisualStyleBackColor = true;
            this.chkMailOptionAnniv.CheckedChanged += new System.EventHandler(this.chkMailOptionAnniv_CheckedChanged);
            // 
            // gpMailAnniv
            // 
            this.gpMailAnniv.Controls.Add(this.label86);
            this.gpMailAnniv.Controls.Add(this.comboModeleMailAnniv);
            this.gpMailAnniv.Controls.Add(this.label85);
            this.gpMailAnniv.Location = new System.Drawing.Point(1, 159);
            this.gpMailAnniv.Name = "gpMailAnniv";
            this.gpMailAnniv.Size = new System.Drawing.Size(476, 76);
            this.gpMailAnniv.TabIndex = 84;
            this.gpMailAnniv.TabStop = false;
            this.gpMailAnniv.Text = "";
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(8, 30);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(41, 13);
            this.label86.TabIndex = 0;
            this.label86.Text = "Modèle";
            // 
            // comboModeleMailAnniv
            // 
            this.comboModeleMailAnniv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboModeleMailAnniv.Enabled = false;
            this.comboModeleMailAnniv.FormattingEnabled = true;
            this.comboModeleMailAnniv.Location = new System.Drawing.Point(80, 26);
            this.comboModeleMailAnniv.Name = "comboModeleMailAnniv";
            this.comboModeleMailAnniv.Size = new System.Drawing.Size(300, 21);
            this.comboModeleMailAnniv.TabIndex = 1;
            this.comboModeleMailAnniv.Tag = "mail_option_anniversaire_modele";
            this.comboModeleMailAnniv.SelectedIndexChanged += new System.EventHandler(this.comboModeleMailFidelite_SelectedIndexChanged);
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.ForeColor = System.Drawing.Color.Gray;
            this.label85.Location = new System.Drawing.Point(8, 54);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(202, 13);
            this.label85.TabIndex = 2;
            this.label85.Text = "Envoyé automatiquement au client";
            // 
            // chkMailNouvelleFiche
            // 
            this.chkMailNouvelleFiche.AutoSize = true;
            this.chkMailNouvelleFiche.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMailNouvelleFiche.ForeColor = System.Drawing.Color.SteelBlue;
            this.chkMailNouvelleFiche.Location = new System.Drawing.Point(9, 276);
            this.chkMailNouvelleFiche.Name = "chkMailNouvelleFiche";
            this.chkMailNouvelleFiche.Size = new System.Drawing.Size(160, 17);
            this.chkMailNouvelleFiche.TabIndex = 85;
            this.chkMailNouvelleFiche.Tag = "mail_option_nouvelle_fiche";
            this.chkMailNouvelleFiche.Text = "Option Nouvelle fiche";
            this.chkMailNouvelleFiche.UseVisualStyleBackColor = true;
            this.chkMailNouvelleFiche.CheckedChanged += new System.EventHandler(this.chkMailNouvelleFiche_CheckedChanged);
            // 
            // gpMailNouvelleFiche
            // 
            this.gpMailNouvelleFiche.Controls.Add(this.label87);
            this.gpMailNouvelleFiche.Controls.Add(this.comboModeleMailNouvelleFiche);
            this.gpMailNouvelleFiche.Controls.Add(this.label88);
            this.gpMailNouvelleFiche.Location = new System.Drawing.Point(1, 277);
            this.gpMailNouvelleFiche.Name = "gpMailNouvelleFiche";
            this.gpMailNouvelleFiche.Size = new System.Drawing.Size(476, 76);
            this.gpMailNouvelleFiche.TabIndex = 86;
            this.gpMailNouvelleFiche.TabStop = false;
            this.gpMailNouvelleFiche.Text = "";
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(8, 30);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(41, 13);
            this.label87.TabIndex = 0;
            this.label87.Text = "Modèle";
            // 
            // comboModeleMailNouvelleFiche
            // 
            this.comboModeleMailNouvelleFiche.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboModeleMailNouvelleFiche.Enabled = false;
            this.comboModeleMailNouvelleFiche.FormattingEnabled = true;
            this.comboModeleMailNouvelleFiche.Location = new System.Drawing.Point(80, 26);
            this.comboModeleMailNouvelleFiche.Name = "comboModeleMailNouvelleFiche";
            this.comboModeleMailNouvelleFiche.Size = new System.Drawing.Size(300, 21);
            this.comboModeleMailNouvelleFiche.TabIndex = 1;
            this.comboModeleMailNouvelleFiche.Tag = "mail_option_nouvelle_fiche_modele";
            this.comboModeleMailNouvelleFiche.SelectedIndexChanged += new System.EventHandler(this.comboModeleMailFidelite_SelectedIndexChanged);
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.ForeColor = System.Drawing.Color.Gray;
            this.label88.Location = new System.Drawing.Point(8, 54);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(202, 13);
            this.label88.TabIndex = 2;
            this.label88.Text = "Envoyé automatiquement au client";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(8, 27);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(41, 13);
            this.label33.TabIndex = 80;
            this.label33.Text = "Modèle";
            // 
            // comboModeleMailFidelite
            // 
            this.comboModeleMailFidelite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboModeleMailFidelite.Enabled = false;
            this.comboModeleMailFidelite.FormattingEnabled = true;
            this.comboModeleMailFidelite.Location = new System.Drawing.Point(80, 23);
            this.comboModeleMailFidelite.Name = "comboModeleMailFidelite";
            this.comboModeleMailFidelite.Size = new System.Drawing.Size(250, 21);
            this.comboModeleMailFidelite.TabIndex = 81;
            this.comboModeleMailFidelite.Tag = "mail_option_fidelite_modele";
            this.comboModeleMailFidelite.SelectedIndexChanged += new System.EventHandler(this.comboModeleMailFidelite_SelectedIndexChanged);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(340, 27);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(35, 13);
            this.label34.TabIndex = 82;
            this.label34.Text = "Seuil";
            // 
            // btnSaveMailsPrefs
            // 
            this.btnSaveMailsPrefs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveMailsPrefs.ForeColor = System.Drawing.Color.Green;
            this.btnSaveMailsPrefs.Location = new System.Drawing.Point(9, 488);
            this.btnSaveMailsPrefs.Name = "btnSaveMailsPrefs";
            this.btnSaveMailsPrefs.Size = new System.Drawing.Size(462, 44);
            this.btnSaveMailsPrefs.TabIndex = 87;
            this.btnSaveMailsPrefs.Text = "Enregistrer";
            this.btnSaveMailsPrefs.UseVisualStyleBackColor = true;
            this.btnSaveMailsPrefs.Click += new System.EventHandler(this.btnSaveMailsPrefs_Click);
            // 
            // pictureBox7
            // 
            this.pictureBox7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox7.Location = new System.Drawing.Point(513, 12);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(446, 140);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox7.TabIndex = 80;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(513, 560);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(446, 30);
            this.button4.TabIndex = 81;
            this.button4.Text = "Envoyer un mail de test";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // tabPageCoordonnees
            // 
            this.tabPageCoordonnees.Controls.Add(this.panelInfos);
            this.tabPageCoordonnees.Location = new System.Drawing.Point(4, 22);
            this.tabPageCoordonnees.Name = "tabPageCoordonnees";
            this.tabPageCoordonnees.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCoordonnees.Size = new System.Drawing.Size(973, 605);
            this.tabPageCoordonnees.TabIndex = 13;
            this.tabPageCoordonnees.Text = "Coordonnées";
            this.tabPageCoordonnees.UseVisualStyleBackColor = true;
            // 
            // panelInfos
            // 
            this.panelInfos.Controls.Add(this.label62);
            this.panelInfos.Controls.Add(this.label9);
            this.panelInfos.Controls.Add(this.label4);
            this.panelInfos.Controls.Add(this.textBox4);
            this.panelInfos.Controls.Add(this.label5);
            this.panelInfos.Controls.Add(this.textBox5);
            this.panelInfos.Controls.Add(this.label1);
            this.panelInfos.Controls.Add(this.txtAdresseInfos);
            this.panelInfos.Controls.Add(this.label2);
            this.panelInfos.Controls.Add(this.txtCPInfos);
            this.panelInfos.Controls.Add(this.label3);
            this.panelInfos.Controls.Add(this.txtVilleInfos);
            this.panelInfos.Controls.Add(this.label14);
            this.panelInfos.Controls.Add(this.cmbPays);
            this.panelInfos.Controls.Add(this.label16);
            this.panelInfos.Controls.Add(this.textBox13);
            this.panelInfos.Controls.Add(this.label17);
            this.panelInfos.Controls.Add(this.textBox12);
            this.panelInfos.Controls.Add(this.label18);
            this.panelInfos.Controls.Add(this.textBox11);
            this.panelInfos.Controls.Add(this.label15);
            this.panelInfos.Controls.Add(this.txtMailInfos);
            this.panelInfos.Controls.Add(this.label10);
            this.panelInfos.Controls.Add(this.label6);
            this.panelInfos.Controls.Add(this.cmbCivilites);
            this.panelInfos.Controls.Add(this.label7);
            this.panelInfos.Controls.Add(this.txtNomInfos);
            this.panelInfos.Controls.Add(this.label8);
            this.panelInfos.Controls.Add(this.txtPrenomInfos);
            this.panelInfos.Controls.Add(this.label11);
            this.panelInfos.Controls.Add(this.label12);
            this.panelInfos.Controls.Add(this.label13);
            this.panelInfos.Controls.Add(this.btSaveCoordonnees);
            this.panelInfos.Location = new System.Drawing.Point(3, 3);
            this.panelInfos.Name = "panelInfos";
            this.panelInfos.Size = new System.Drawing.Size(700, 598);
            this.panelInfos.TabIndex = 0;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label62.ForeColor = System.Drawing.Color.SteelBlue;
            this.label62.Location = new System.Drawing.Point(8, 8);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(190, 13);
            this.label62.TabIndex = 0;
            this.label62.Text = "Coordonnées de l'établissement";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(8, 42);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Etablissement";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Société";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(140, 64);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(300, 20);
            this.textBox4.TabIndex = 3;
            this.textBox4.Tag = "info_societe";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 93);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Siret";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(140, 90);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(300, 20);
            this.textBox5.TabIndex = 5;
            this.textBox5.Tag = "info_siret";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 119);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Adresse";
            // 
            // txtAdresseInfos
            // 
            this.txtAdresseInfos.Location = new System.Drawing.Point(140, 116);
            this.txtAdresseInfos.Multiline = true;
            this.txtAdresseInfos.Name = "txtAdresseInfos";
            this.txtAdresseInfos.Size = new System.Drawing.Size(400, 40);
            this.txtAdresseInfos.TabIndex = 7;
            this.txtAdresseInfos.Tag = "info_adresse";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 165);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Code postal";
            // 
            // txtCPInfos
            // 
            this.txtCPInfos.Location = new System.Drawing.Point(140, 162);
            this.txtCPInfos.Name = "txtCPInfos";
            this.txtCPInfos.Size = new System.Drawing.Size(300, 20);
            this.txtCPInfos.TabIndex = 9;
            this.txtCPInfos.Tag = "info_cp";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 191);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Ville";
            // 
            // txtVilleInfos
            // 
            this.txtVilleInfos.Location = new System.Drawing.Point(140, 188);
            this.txtVilleInfos.Name = "txtVilleInfos";
            this.txtVilleInfos.Size = new System.Drawing.Size(300, 20);
            this.txtVilleInfos.TabIndex = 11;
            this.txtVilleInfos.Tag = "info_ville";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(24, 217);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(30, 13);
            this.label14.TabIndex = 12;
            this.label14.Text = "Pays";
            // 
            // cmbPays
            // 
            this.cmbPays.FormattingEnabled = true;
            this.cmbPays.Location = new System.Drawing.Point(140, 214);
            this.cmbPays.Name = "cmbPays";
            this.cmbPays.Size = new System.Drawing.Size(220, 21);
            this.cmbPays.TabIndex = 13;
            this.cmbPays.Tag = "info_pays";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(24, 243);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(59, 13);
            this.label16.TabIndex = 14;
            this.label16.Text = "Téléphone";
            // 
            // textBox13
            // 
            this.textBox13.Location = new System.Drawing.Point(140, 240);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new System.Drawing.Size(300, 20);
            this.textBox13.TabIndex = 15;
            this.textBox13.Tag = "info_tel";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(24, 269);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 13);
            this.label17.TabIndex = 16;
            this.label17.Text = "Portable";
            // 
            // textBox12
            // 
            this.textBox12.Location = new System.Drawing.Point(140, 266);
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new System.Drawing.Size(300, 20);
            this.textBox12.TabIndex = 17;
            this.textBox12.Tag = "info_gsm";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(24, 295);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(30, 13);
            this.label18.TabIndex = 18;
            this.label18.Text = "Fax";
            // 
            // textBox11
            // 
            this.textBox11.Location = new System.Drawing.Point(140, 292);
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new System.Drawing.Size(300, 20);
            this.textBox11.TabIndex = 19;
            this.textBox11.Tag = "info_fax";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(24, 321);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(30, 13);
            this.label15.TabIndex = 20;
            this.label15.Text = "Mail";
            // 
            // txtMailInfos
            // 
            this.txtMailInfos.Location = new System.Drawing.Point(140, 318);
            this.txtMailInfos.Name = "txtMailInfos";
            this.txtMailInfos.Size = new System.Drawing.Size(300, 20);
            this.txtMailInfos.TabIndex = 21;
            this.txtMailInfos.Tag = "info_mail";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(8, 350);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 13);
            this.label10.TabIndex = 22;
            this.label10.Text = "Responsable";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 375);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 23;
            this.label6.Text = "Civilité";
            // 
            // cmbCivilites
            // 
            this.cmbCivilites.FormattingEnabled = true;
            this.cmbCivilites.Location = new System.Drawing.Point(140, 372);
            this.cmbCivilites.Name = "cmbCivilites";
            this.cmbCivilites.Size = new System.Drawing.Size(220, 21);
            this.cmbCivilites.TabIndex = 24;
            this.cmbCivilites.Tag = "info_civilite";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 401);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 25;
            this.label7.Text = "Nom";
            // 
            // txtNomInfos
            // 
            this.txtNomInfos.Location = new System.Drawing.Point(140, 398);
            this.txtNomInfos.Name = "txtNomInfos";
            this.txtNomInfos.Size = new System.Drawing.Size(300, 20);
            this.txtNomInfos.TabIndex = 26;
            this.txtNomInfos.Tag = "info_nom";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 427);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 13);
            this.label8.TabIndex = 27;
            this.label8.Text = "Prénom";
            // 
            // txtPrenomInfos
            // 
            this.txtPrenomInfos.Location = new System.Drawing.Point(140, 424);
            this.txtPrenomInfos.Name = "txtPrenomInfos";
            this.txtPrenomInfos.Size = new System.Drawing.Size(300, 20);
            this.txtPrenomInfos.TabIndex = 28;
            this.txtPrenomInfos.Tag = "info_prenom";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Gray;
            this.label11.Location = new System.Drawing.Point(24, 456);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(400, 13);
            this.label11.TabIndex = 29;
            this.label11.Text = "Ces informations sont reprises sur les courriers et les tickets.";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Gray;
            this.label12.Location = new System.Drawing.Point(450, 243);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(134, 13);
            this.label12.TabIndex = 30;
            this.label12.Text = "(ex : 01 23 45 67 89)";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Gray;
            this.label13.Location = new System.Drawing.Point(450, 269);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(134, 13);
            this.label13.TabIndex = 31;
            this.label13.Text = "(ex : 06 12 34 56 78)";
            // 
            // btSaveCoordonnees
            // 
            this.btSaveCoordonnees.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSaveCoordonnees.ForeColor = System.Drawing.Color.Green;
            this.btSaveCoordonnees.Location = new System.Drawing.Point(8, 540);
            this.btSaveCoordonnees.Name = "btSaveCoordonnees";
            this.btSaveCoordonnees.Size = new System.Drawing.Size(460, 50);
            this.btSaveCoordonnees.TabIndex = 32;
            this.btSaveCoordonnees.Text = "Enregistrer les coordonnées";
            this.btSaveCoordonnees.UseVisualStyleBackColor = true;
            this.btSaveCoordonnees.Click += new System.EventHandler(this.btSaveCoordonnees_Click);
            // 
            // tabPageJournaux
            // 
            this.tabPageJournaux.Controls.Add(this.ctlJournaux);
            this.tabPageJournaux.Location = new System.Drawing.Point(4, 22);
            this.tabPageJournaux.Name = "tabPageJournaux";
            this.tabPageJournaux.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageJournaux.Size = new System.Drawing.Size(973, 605);
            this.tabPageJournaux.TabIndex = 14;
            this.tabPageJournaux.Text = "Journaux";
            this.tabPageJournaux.UseVisualStyleBackColor = true;
            // 
            // ctlJournaux
            // 
            this.ctlJournaux.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlJournaux.Location = new System.Drawing.Point(3, 3);
            this.ctlJournaux.Name = "ctlJournaux";
            this.ctlJournaux.Size = new System.Drawing.Size(967, 599);
            this.ctlJournaux.TabIndex = 0;
            // 
            // tabPageSystem
            // 
            this.tabPageSystem.Controls.Add(this.tabInfos);
            this.tabPageSystem.Controls.Add(this.cboPosteSystem);
            this.tabPageSystem.Controls.Add(this.label136);
            this.tabPageSystem.Location = new System.Drawing.Point(4, 22);
            this.tabPageSystem.Name = "tabPageSystem";
            this.tabPageSystem.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSystem.Size = new System.Drawing.Size(973, 605);
            this.tabPageSystem.TabIndex = 15;
            this.tabPageSystem.Text = "Système";
            this.tabPageSystem.UseVisualStyleBackColor = true;
            // 
            // tabInfos
            // 
            this.tabInfos.Controls.Add(this.tabPageInfosSys);
            this.tabInfos.Controls.Add(this.tabPageInfosMaj);
            this.tabInfos.Location = new System.Drawing.Point(6, 44);
            this.tabInfos.Name = "tabInfos";
            this.tabInfos.SelectedIndex = 0;
            this.tabInfos.Size = new System.Drawing.Size(961, 548);
            this.tabInfos.TabIndex = 0;
            // 
            // tabPageInfosSys
            // 
            this.tabPageInfosSys.Controls.Add(this.groupBox3);
            this.tabPageInfosSys.Controls.Add(this.groupBox9);
            this.tabPageInfosSys.Controls.Add(this.groupBox6);
            this.tabPageInfosSys.Controls.Add(this.groupBox8);
            this.tabPageInfosSys.Controls.Add(this.groupBox7);
            this.tabPageInfosSys.Location = new System.Drawing.Point(4, 22);
            this.tabPageInfosSys.Name = "tabPageInfosSys";
            this.tabPageInfosSys.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInfosSys.Size = new System.Drawing.Size(953, 522);
            this.tabPageInfosSys.TabIndex = 0;
            this.tabPageInfosSys.Text = "Informations système";
            this.tabPageInfosSys.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label82);
            this.groupBox3.Controls.Add(this.lblSysOs);
            this.groupBox3.Controls.Add(this.label112);
            this.groupBox3.Controls.Add(this.label113);
            this.groupBox3.Controls.Add(this.label110);
            this.groupBox3.Controls.Add(this.label111);
            this.groupBox3.Controls.Add(this.label40);
            this.groupBox3.Controls.Add(this.lblPathWo);
            this.groupBox3.Controls.Add(this.label79);
            this.groupBox3.Location = new System.Drawing.Point(8, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(420, 150);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Système";
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(10, 23);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(47, 13);
            this.label82.TabIndex = 0;
            this.label82.Text = "Système";
            // 
            // lblSysOs
            // 
            this.lblSysOs.BackColor = System.Drawing.Color.OldLace;
            this.lblSysOs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSysOs.Location = new System.Drawing.Point(120, 20);
            this.lblSysOs.Name = "lblSysOs";
            this.lblSysOs.Size = new System.Drawing.Size(270, 18);
            this.lblSysOs.TabIndex = 1;
            this.lblSysOs.Tag = "sys_name";
            this.lblSysOs.Text = "";
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(10, 47);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(47, 13);
            this.label112.TabIndex = 2;
            this.label112.Text = "Version";
            // 
            // label113
            // 
            this.label113.BackColor = System.Drawing.Color.OldLace;
            this.label113.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label113.Location = new System.Drawing.Point(120, 44);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(270, 18);
            this.label113.TabIndex = 3;
            this.label113.Tag = "sys_version";
            this.label113.Text = "";
            // 
            // label110
            // 
            this.label110.AutoSize = true;
            this.label110.Location = new System.Drawing.Point(10, 71);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(78, 13);
            this.label110.TabIndex = 4;
            this.label110.Text = "Architecture";
            // 
            // label111
            // 
            this.label111.BackColor = System.Drawing.Color.OldLace;
            this.label111.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label111.Location = new System.Drawing.Point(120, 68);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(270, 18);
            this.label111.TabIndex = 5;
            this.label111.Tag = "sys_architecture";
            this.label111.Text = "";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(10, 95);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(115, 13);
            this.label40.TabIndex = 6;
            this.label40.Text = "Lecteurs WO / sys.";
            // 
            // lblPathWo
            // 
            this.lblPathWo.BackColor = System.Drawing.Color.OldLace;
            this.lblPathWo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPathWo.Location = new System.Drawing.Point(120, 92);
            this.lblPathWo.Name = "lblPathWo";
            this.lblPathWo.Size = new System.Drawing.Size(270, 18);
            this.lblPathWo.TabIndex = 7;
            this.lblPathWo.Tag = "sys_drive_wo";
            this.lblPathWo.Text = "";
            // 
            // label79
            // 
            this.label79.BackColor = System.Drawing.Color.OldLace;
            this.label79.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label79.Location = new System.Drawing.Point(120, 116);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(270, 18);
            this.label79.TabIndex = 8;
            this.label79.Tag = "sys_drive_system";
            this.label79.Text = "";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label146);
            this.groupBox9.Controls.Add(this.label147);
            this.groupBox9.Controls.Add(this.label144);
            this.groupBox9.Controls.Add(this.label145);
            this.groupBox9.Controls.Add(this.label139);
            this.groupBox9.Controls.Add(this.label143);
            this.groupBox9.Controls.Add(this.label137);
            this.groupBox9.Controls.Add(this.label138);
            this.groupBox9.Controls.Add(this.label142);
            this.groupBox9.Controls.Add(this.label141);
            this.groupBox9.Controls.Add(this.label140);
            this.groupBox9.Controls.Add(this.btSaveConfigurationSystem);
            this.groupBox9.Location = new System.Drawing.Point(8, 162);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(420, 200);
            this.groupBox9.TabIndex = 1;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Ordinateur";
            // 
            // label146
            // 
            this.label146.AutoSize = true;
            this.label146.Location = new System.Drawing.Point(10, 23);
            this.label146.Name = "label146";
            this.label146.Size = new System.Drawing.Size(41, 13);
            this.label146.TabIndex = 0;
            this.label146.Text = "Marque";
            // 
            // label147
            // 
            this.label147.BackColor = System.Drawing.Color.OldLace;
            this.label147.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label147.Location = new System.Drawing.Point(120, 20);
            this.label147.Name = "label147";
            this.label147.Size = new System.Drawing.Size(270, 18);
            this.label147.TabIndex = 1;
            this.label147.Tag = "sys_cmp_brand";
            this.label147.Text = "";
            // 
            // label144
            // 
            this.label144.AutoSize = true;
            this.label144.Location = new System.Drawing.Point(10, 47);
            this.label144.Name = "label144";
            this.label144.Size = new System.Drawing.Size(41, 13);
            this.label144.TabIndex = 2;
            this.label144.Text = "Modèle";
            // 
            // label145
            // 
            this.label145.BackColor = System.Drawing.Color.OldLace;
            this.label145.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label145.Location = new System.Drawing.Point(120, 44);
            this.label145.Name = "label145";
            this.label145.Size = new System.Drawing.Size(270, 18);
            this.label145.TabIndex = 3;
            this.label145.Tag = "sys_cmp_model";
            this.label145.Text = "";
            // 
            // label139
            // 
            this.label139.AutoSize = true;
            this.label139.Location = new System.Drawing.Point(10, 71);
            this.label139.Name = "label139";
            this.label139.Size = new System.Drawing.Size(30, 13);
            this.label139.TabIndex = 4;
            this.label139.Text = "Nom";
            // 
            // label143
            // 
            this.label143.BackColor = System.Drawing.Color.OldLace;
            this.label143.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label143.Location = new System.Drawing.Point(120, 68);
            this.label143.Name = "label143";
            this.label143.Size = new System.Drawing.Size(270, 18);
            this.label143.TabIndex = 5;
            this.label143.Tag = "sys_cmp_name";
            this.label143.Text = "";
            // 
            // label137
            // 
            this.label137.AutoSize = true;
            this.label137.Location = new System.Drawing.Point(10, 95);
            this.label137.Name = "label137";
            this.label137.Size = new System.Drawing.Size(30, 13);
            this.label137.TabIndex = 6;
            this.label137.Text = "Type";
            // 
            // label138
            // 
            this.label138.BackColor = System.Drawing.Color.OldLace;
            this.label138.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label138.Location = new System.Drawing.Point(120, 92);
            this.label138.Name = "label138";
            this.label138.Size = new System.Drawing.Size(270, 18);
            this.label138.TabIndex = 7;
            this.label138.Tag = "sys_cmp_system_type";
            this.label138.Text = "";
            // 
            // label142
            // 
            this.label142.AutoSize = true;
            this.label142.Location = new System.Drawing.Point(10, 119);
            this.label142.Name = "label142";
            this.label142.Size = new System.Drawing.Size(72, 13);
            this.label142.TabIndex = 8;
            this.label142.Text = "Utilisateur";
            // 
            // label141
            // 
            this.label141.BackColor = System.Drawing.Color.OldLace;
            this.label141.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label141.Location = new System.Drawing.Point(120, 116);
            this.label141.Name = "label141";
            this.label141.Size = new System.Drawing.Size(270, 18);
            this.label141.TabIndex = 9;
            this.label141.Tag = "sys_cmp_user_name";
            this.label141.Text = "";
            // 
            // label140
            // 
            this.label140.AutoSize = true;
            this.label140.ForeColor = System.Drawing.Color.Gray;
            this.label140.Location = new System.Drawing.Point(10, 142);
            this.label140.Name = "label140";
            this.label140.Size = new System.Drawing.Size(289, 13);
            this.label140.TabIndex = 10;
            this.label140.Text = "Relevé par \"Relever la configuration du poste\"";
            // 
            // btSaveConfigurationSystem
            // 
            this.btSaveConfigurationSystem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSaveConfigurationSystem.ForeColor = System.Drawing.Color.Green;
            this.btSaveConfigurationSystem.Location = new System.Drawing.Point(10, 162);
            this.btSaveConfigurationSystem.Name = "btSaveConfigurationSystem";
            this.btSaveConfigurationSystem.Size = new System.Drawing.Size(400, 30);
            this.btSaveConfigurationSystem.TabIndex = 11;
            this.btSaveConfigurationSystem.Text = "Relever la configuration du poste";
            this.btSaveConfigurationSystem.UseVisualStyleBackColor = true;
            this.btSaveConfigurationSystem.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label115);
            this.groupBox6.Controls.Add(this.lblSysCPU);
            this.groupBox6.Controls.Add(this.label124);
            this.groupBox6.Controls.Add(this.label125);
            this.groupBox6.Controls.Add(this.label116);
            this.groupBox6.Controls.Add(this.label117);
            this.groupBox6.Controls.Add(this.label118);
            this.groupBox6.Controls.Add(this.label119);
            this.groupBox6.Controls.Add(this.label120);
            this.groupBox6.Controls.Add(this.label121);
            this.groupBox6.Controls.Add(this.label122);
            this.groupBox6.Controls.Add(this.label123);
            this.groupBox6.Location = new System.Drawing.Point(440, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(420, 170);
            this.groupBox6.TabIndex = 2;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Processeur";
            // 
            // label115
            // 
            this.label115.AutoSize = true;
            this.label115.Location = new System.Drawing.Point(10, 23);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(66, 13);
            this.label115.TabIndex = 0;
            this.label115.Text = "Processeur";
            // 
            // lblSysCPU
            // 
            this.lblSysCPU.BackColor = System.Drawing.Color.OldLace;
            this.lblSysCPU.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSysCPU.Location = new System.Drawing.Point(120, 20);
            this.lblSysCPU.Name = "lblSysCPU";
            this.lblSysCPU.Size = new System.Drawing.Size(270, 18);
            this.lblSysCPU.TabIndex = 1;
            this.lblSysCPU.Tag = "sys_cpu_name";
            this.lblSysCPU.Text = "";
            // 
            // label124
            // 
            this.label124.AutoSize = true;
            this.label124.Location = new System.Drawing.Point(10, 47);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(59, 13);
            this.label124.TabIndex = 2;
            this.label124.Text = "Fabricant";
            // 
            // label125
            // 
            this.label125.BackColor = System.Drawing.Color.OldLace;
            this.label125.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label125.Location = new System.Drawing.Point(120, 44);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(270, 18);
            this.label125.TabIndex = 3;
            this.label125.Tag = "sys_cpu_manufacturer";
            this.label125.Text = "";
            // 
            // label116
            // 
            this.label116.AutoSize = true;
            this.label116.Location = new System.Drawing.Point(10, 71);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(41, 13);
            this.label116.TabIndex = 4;
            this.label116.Text = "Coeurs";
            // 
            // label117
            // 
            this.label117.BackColor = System.Drawing.Color.OldLace;
            this.label117.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label117.Location = new System.Drawing.Point(120, 68);
            this.label117.Name = "label117";
            this.label117.Size = new System.Drawing.Size(270, 18);
            this.label117.TabIndex = 5;
            this.label117.Tag = "sys_cpu_cores";
            this.label117.Text = "";
            // 
            // label118
            // 
            this.label118.AutoSize = true;
            this.label118.Location = new System.Drawing.Point(10, 95);
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size(97, 13);
            this.label118.TabIndex = 6;
            this.label118.Text = "Coeurs logiques";
            // 
            // label119
            // 
            this.label119.BackColor = System.Drawing.Color.OldLace;
            this.label119.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label119.Location = new System.Drawing.Point(120, 92);
            this.label119.Name = "label119";
            this.label119.Size = new System.Drawing.Size(270, 18);
            this.label119.TabIndex = 7;
            this.label119.Tag = "sys_cpu_logical_cores";
            this.label119.Text = "";
            // 
            // label120
            // 
            this.label120.AutoSize = true;
            this.label120.Location = new System.Drawing.Point(10, 119);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(59, 13);
            this.label120.TabIndex = 8;
            this.label120.Text = "Fréquence";
            // 
            // label121
            // 
            this.label121.BackColor = System.Drawing.Color.OldLace;
            this.label121.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label121.Location = new System.Drawing.Point(120, 116);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(270, 18);
            this.label121.TabIndex = 9;
            this.label121.Tag = "sys_cpu_frequence";
            this.label121.Text = "";
            // 
            // label122
            // 
            this.label122.AutoSize = true;
            this.label122.Location = new System.Drawing.Point(10, 143);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(78, 13);
            this.label122.TabIndex = 10;
            this.label122.Text = "Architecture";
            // 
            // label123
            // 
            this.label123.BackColor = System.Drawing.Color.OldLace;
            this.label123.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label123.Location = new System.Drawing.Point(120, 140);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(270, 18);
            this.label123.TabIndex = 11;
            this.label123.Tag = "sys_cpu_architecture";
            this.label123.Text = "";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label134);
            this.groupBox8.Controls.Add(this.label135);
            this.groupBox8.Controls.Add(this.label126);
            this.groupBox8.Controls.Add(this.label131);
            this.groupBox8.Controls.Add(this.label132);
            this.groupBox8.Controls.Add(this.label133);
            this.groupBox8.Location = new System.Drawing.Point(440, 182);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(420, 100);
            this.groupBox8.TabIndex = 3;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Mémoire";
            // 
            // label134
            // 
            this.label134.AutoSize = true;
            this.label134.Location = new System.Drawing.Point(10, 23);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(103, 13);
            this.label134.TabIndex = 0;
            this.label134.Text = "Mémoire physique";
            // 
            // label135
            // 
            this.label135.BackColor = System.Drawing.Color.OldLace;
            this.label135.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label135.Location = new System.Drawing.Point(120, 20);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(270, 18);
            this.label135.TabIndex = 1;
            this.label135.Tag = "sys_mem_physical";
            this.label135.Text = "";
            // 
            // label126
            // 
            this.label126.AutoSize = true;
            this.label126.Location = new System.Drawing.Point(10, 47);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(97, 13);
            this.label126.TabIndex = 2;
            this.label126.Text = "Mémoire logique";
            // 
            // label131
            // 
            this.label131.BackColor = System.Drawing.Color.OldLace;
            this.label131.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label131.Location = new System.Drawing.Point(120, 44);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(270, 18);
            this.label131.TabIndex = 3;
            this.label131.Tag = "sys_mem_logical";
            this.label131.Text = "";
            // 
            // label132
            // 
            this.label132.AutoSize = true;
            this.label132.Location = new System.Drawing.Point(10, 71);
            this.label132.Name = "label132";
            this.label132.Size = new System.Drawing.Size(78, 13);
            this.label132.TabIndex = 4;
            this.label132.Text = "Disque libre";
            // 
            // label133
            // 
            this.label133.BackColor = System.Drawing.Color.OldLace;
            this.label133.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label133.Location = new System.Drawing.Point(120, 68);
            this.label133.Name = "label133";
            this.label133.Size = new System.Drawing.Size(270, 18);
            this.label133.TabIndex = 5;
            this.label133.Tag = "sys_dsk_free";
            this.label133.Text = "";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label127);
            this.groupBox7.Controls.Add(this.label128);
            this.groupBox7.Controls.Add(this.label129);
            this.groupBox7.Controls.Add(this.label130);
            this.groupBox7.Location = new System.Drawing.Point(440, 288);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(420, 74);
            this.groupBox7.TabIndex = 4;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Disque";
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.Location = new System.Drawing.Point(10, 23);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(41, 13);
            this.label127.TabIndex = 0;
            this.label127.Text = "Taille";
            // 
            // label128
            // 
            this.label128.BackColor = System.Drawing.Color.OldLace;
            this.label128.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label128.Location = new System.Drawing.Point(120, 20);
            this.label128.Name = "label128";
            this.label128.Size = new System.Drawing.Size(270, 18);
            this.label128.TabIndex = 1;
            this.label128.Tag = "sys_dsk_size";
            this.label128.Text = "";
            // 
            // label129
            // 
            this.label129.AutoSize = true;
            this.label129.Location = new System.Drawing.Point(10, 47);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(47, 13);
            this.label129.TabIndex = 2;
            this.label129.Text = "Utilisé";
            // 
            // label130
            // 
            this.label130.BackColor = System.Drawing.Color.OldLace;
            this.label130.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label130.Location = new System.Drawing.Point(120, 44);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(270, 18);
            this.label130.TabIndex = 3;
            this.label130.Tag = "sys_dsk_used";
            this.label130.Text = "";
        }
    }
}
