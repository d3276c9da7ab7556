/*
 * Lays out the touch, customer-record and teen tabs, wiring their event handlers.
 */
namespace ControleConfigWO
{
    partial class ControleConfigWO
    {
        /// <summary>
        /// Only sets properties, so every control must already exist before this runs.
        /// </summary>
        private void InitializeComponentPart4()
        {
            // 
            // tabPageTactile
            // 
            this.tabPageTactile.Controls.Add(this.label102);
            this.tabPageTactile.Controls.Add(this.cboConfigTactile);
            this.tabPageTactile.Controls.Add(this.chkTactile);
            this.tabPageTactile.Controls.Add(this.pnlTactile);
            this.tabPageTactile.Controls.Add(this.btSaveTactile);
            this.tabPageTactile.Location = new System.Drawing.Point(4, 22);
            this.tabPageTactile.Name = "tabPageTactile";
            this.tabPageTactile.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTactile.Size = new System.Drawing.Size(973, 605);
            this.tabPageTactile.TabIndex = 10;
            this.tabPageTactile.Text = "Tactile";
            this.tabPageTactile.UseVisualStyleBackColor = true;
            // 
            // label102
            // 
            this.label102.AutoSize = true;
            this.label102.Location = new System.Drawing.Point(10, 12);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(35, 13);
            this.label102.TabIndex = 0;
            this.label102.Text = "Poste";
            // 
            // cboConfigTactile
            // 
            this.cboConfigTactile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConfigTactile.FormattingEnabled = true;
            this.cboConfigTactile.Location = new System.Drawing.Point(60, 8);
            this.cboConfigTactile.Name = "cboConfigTactile";
            this.cboConfigTactile.Size = new System.Drawing.Size(229, 21);
            this.cboConfigTactile.TabIndex = 1;
            // 
            // chkTactile
            // 
            this.chkTactile.AutoSize = true;
            this.chkTactile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkTactile.Location = new System.Drawing.Point(10, 40);
            this.chkTactile.Name = "chkTactile";
            this.chkTactile.Size = new System.Drawing.Size(108, 17);
            this.chkTactile.TabIndex = 2;
            this.chkTactile.Tag = "tactile";
            this.chkTactile.Text = "Ecran tactile";
            this.chkTactile.UseVisualStyleBackColor = true;
            this.chkTactile.CheckedChanged += new System.EventHandler(this.chkTactile_CheckedChanged);
            // 
            // pnlTactile
            // 
            this.pnlTactile.Controls.Add(this.grpTactile);
            this.pnlTactile.Location = new System.Drawing.Point(10, 64);
            this.pnlTactile.Name = "pnlTactile";
            this.pnlTactile.Size = new System.Drawing.Size(600, 460);
            this.pnlTactile.TabIndex = 3;
            // 
            // grpTactile
            // 
            this.grpTactile.Controls.Add(this.chkWinTopMost);
            this.grpTactile.Controls.Add(this.chkEnableKeyboard);
            this.grpTactile.Controls.Add(this.chkEnableOneDrive);
            this.grpTactile.Controls.Add(this.chkEnableSwipScreen);
            this.grpTactile.Controls.Add(this.chkTactilePhoto);
            this.grpTactile.Controls.Add(this.lblAttenteTactile);
            this.grpTactile.Controls.Add(this.udTactileTemporisation);
            this.grpTactile.Controls.Add(this.label148);
            this.grpTactile.Controls.Add(this.cboFenetreSaisieCnil);
            this.grpTactile.Controls.Add(this.pnlFondEcran);
            this.grpTactile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpTactile.Location = new System.Drawing.Point(0, 0);
            this.grpTactile.Name = "grpTactile";
            this.grpTactile.Size = new System.Drawing.Size(600, 456);
            this.grpTactile.TabIndex = 0;
            this.grpTactile.TabStop = false;
            this.grpTactile.Text = "Options tactiles";
            // 
            // chkWinTopMost
            // 
            this.chkWinTopMost.AutoSize = true;
            this.chkWinTopMost.Location = new System.Drawing.Point(10, 24);
            this.chkWinTopMost.Name = "chkWinTopMost";
            this.chkWinTopMost.Size = new System.Drawing.Size(232, 17);
            this.chkWinTopMost.TabIndex = 0;
            this.chkWinTopMost.Tag = "tactile_topmost";
            this.chkWinTopMost.Text = "Fenêtre toujours au premier plan";
            this.chkWinTopMost.UseVisualStyleBackColor = true;
            // 
            // chkEnableKeyboard
            // 
            this.chkEnableKeyboard.AutoSize = true;
            this.chkEnableKeyboard.Location = new System.Drawing.Point(10, 46);
            this.chkEnableKeyboard.Name = "chkEnableKeyboard";
            this.chkEnableKeyboard.Size = new System.Drawing.Size(173, 17);
            this.chkEnableKeyboard.TabIndex = 1;
            this.chkEnableKeyboard.Tag = "tactile_clavier";
            this.chkEnableKeyboard.Text = "Clavier virtuel Windows";
            this.chkEnableKeyboard.UseVisualStyleBackColor = true;
            this.chkEnableKeyboard.CheckedChanged += new System.EventHandler(this.chkEnableKeyboard_CheckedChanged);
            // 
            // chkEnableOneDrive
            // 
            this.chkEnableOneDrive.AutoSize = true;
            this.chkEnableOneDrive.Location = new System.Drawing.Point(10, 68);
            this.chkEnableOneDrive.Name = "chkEnableOneDrive";
            this.chkEnableOneDrive.Size = new System.Drawing.Size(115, 17);
            this.chkEnableOneDrive.TabIndex = 2;
            this.chkEnableOneDrive.Text = "OneDrive actif";
            this.chkEnableOneDrive.UseVisualStyleBackColor = true;
            this.chkEnableOneDrive.CheckedChanged += new System.EventHandler(this.chkEnableOneDrive_CheckedChanged);
            // 
            // chkEnableSwipScreen
            // 
            this.chkEnableSwipScreen.AutoSize = true;
            this.chkEnableSwipScreen.Location = new System.Drawing.Point(10, 90);
            this.chkEnableSwipScreen.Name = "chkEnableSwipScreen";
            this.chkEnableSwipScreen.Size = new System.Drawing.Size(147, 17);
            this.chkEnableSwipScreen.TabIndex = 3;
            this.chkEnableSwipScreen.Text = "Balayage de l'écran";
            this.chkEnableSwipScreen.UseVisualStyleBackColor = true;
            this.chkEnableSwipScreen.CheckedChanged += new System.EventHandler(this.chkSwipScreen_CheckedChanged);
            // 
            // chkTactilePhoto
            // 
            this.chkTactilePhoto.AutoSize = true;
            this.chkTactilePhoto.Location = new System.Drawing.Point(10, 112);
            this.chkTactilePhoto.Name = "chkTactilePhoto";
            this.chkTactilePhoto.Size = new System.Drawing.Size(173, 17);
            this.chkTactilePhoto.TabIndex = 4;
            this.chkTactilePhoto.Tag = "tactile_photo";
            this.chkTactilePhoto.Text = "Photo en saisie tactile";
            this.chkTactilePhoto.UseVisualStyleBackColor = true;
            // 
            // lblAttenteTactile
            // 
            this.lblAttenteTactile.AutoSize = true;
            this.lblAttenteTactile.Location = new System.Drawing.Point(10, 138);
            this.lblAttenteTactile.Name = "lblAttenteTactile";
            this.lblAttenteTactile.Size = new System.Drawing.Size(152, 13);
            this.lblAttenteTactile.TabIndex = 5;
            this.lblAttenteTactile.Text = "Temporisation (secondes)";
            // 
            // udTactileTemporisation
            // 
            this.udTactileTemporisation.Location = new System.Drawing.Point(180, 134);
            this.udTactileTemporisation.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.udTactileTemporisation.Name = "udTactileTemporisation";
            this.udTactileTemporisation.Size = new System.Drawing.Size(60, 20);
            this.udTactileTemporisation.TabIndex = 6;
            this.udTactileTemporisation.Tag = "tactile_temporisation";
            this.udTactileTemporisation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label148
            // 
            this.label148.AutoSize = true;
            this.label148.Location = new System.Drawing.Point(10, 166);
            this.label148.Name = "label148";
            this.label148.Size = new System.Drawing.Size(140, 13);
            this.label148.TabIndex = 7;
            this.label148.Text = "Fenêtre de saisie CNIL";
            // 
            // cboFenetreSaisieCnil
            // 
            this.cboFenetreSaisieCnil.FormattingEnabled = true;
            this.cboFenetreSaisieCnil.Location = new System.Drawing.Point(180, 162);
            this.cboFenetreSaisieCnil.Name = "cboFenetreSaisieCnil";
            this.cboFenetreSaisieCnil.Size = new System.Drawing.Size(200, 21);
            this.cboFenetreSaisieCnil.TabIndex = 8;
            this.cboFenetreSaisieCnil.Tag = "fenetre_saisie_cnil";
            // 
            // pnlFondEcran
            // 
            this.pnlFondEcran.Controls.Add(this.label101);
            this.pnlFondEcran.Controls.Add(this.picFondVeille);
            this.pnlFondEcran.Controls.Add(this.lblFondVeille);
            this.pnlFondEcran.Controls.Add(this.btDelFondVeille);
            this.pnlFondEcran.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFondEcran.Location = new System.Drawing.Point(10, 196);
            this.pnlFondEcran.Name = "pnlFondEcran";
            this.pnlFondEcran.Size = new System.Drawing.Size(580, 250);
            this.pnlFondEcran.TabIndex = 9;
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.Location = new System.Drawing.Point(6, 6);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(276, 13);
            this.label101.TabIndex = 0;
            this.label101.Text = "Fond d'écran de veille (cliquer sur l'image)";
            // 
            // picFondVeille
            // 
            this.picFondVeille.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picFondVeille.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFondVeille.Location = new System.Drawing.Point(6, 26);
            this.picFondVeille.Name = "picFondVeille";
            this.picFondVeille.Size = new System.Drawing.Size(320, 200);
            this.picFondVeille.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picFondVeille.TabIndex = 1;
            this.picFondVeille.Click += new System.EventHandler(this.picFondEcran_Click);
            // 
            // lblFondVeille
            // 
            this.lblFondVeille.Location = new System.Drawing.Point(6, 230);
            this.lblFondVeille.Name = "lblFondVeille";
            this.lblFondVeille.Size = new System.Drawing.Size(320, 13);
            this.lblFondVeille.TabIndex = 2;
            this.lblFondVeille.Tag = "tactile_ecran_veille";
            this.lblFondVeille.Text = "";
            // 
            // btDelFondVeille
            // 
            this.btDelFondVeille.Location = new System.Drawing.Point(336, 26);
            this.btDelFondVeille.Name = "btDelFondVeille";
            this.btDelFondVeille.Size = new System.Drawing.Size(100, 24);
            this.btDelFondVeille.TabIndex = 3;
            this.btDelFondVeille.Text = "Supprimer";
            this.btDelFondVeille.UseVisualStyleBackColor = true;
            this.btDelFondVeille.Click += new System.EventHandler(this.btDelFondVeille_Click);
            // 
            // btSaveTactile
            // 
            this.btSaveTactile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSaveTactile.ForeColor = System.Drawing.Color.Green;
            this.btSaveTactile.Location = new System.Drawing.Point(10, 530);
            this.btSaveTactile.Name = "btSaveTactile";
            this.btSaveTactile.Size = new System.Drawing.Size(600, 50);
            this.btSaveTactile.TabIndex = 4;
            this.btSaveTactile.Text = "Enregistrer la configuration";
            this.btSaveTactile.UseVisualStyleBackColor = true;
            this.btSaveTactile.Click += new System.EventHandler(this.btSaveTactile_Click);
            // 
            // tabPageFicheClient
            // 
            this.tabPageFicheClient.Controls.Add(this.pnlFicheClient);
            this.tabPageFicheClient.Location = new System.Drawing.Point(4, 22);
            this.tabPageFicheClient.Name = "tabPageFicheClient";
            this.tabPageFicheClient.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFicheClient.Size = new System.Drawing.Size(973, 605);
            this.tabPageFicheClient.TabIndex = 11;
            this.tabPageFicheClient.Text = "Fiche client";
            this.tabPageFicheClient.UseVisualStyleBackColor = true;
            // 
            // pnlFicheClient
            // 
            this.pnlFicheClient.Controls.Add(this.chkCollectData);
            this.pnlFicheClient.Controls.Add(this.grpFicheClient);
            this.pnlFicheClient.Controls.Add(this.grpTctChampsObl);
            this.pnlFicheClient.Controls.Add(this.pnlCnil);
            this.pnlFicheClient.Controls.Add(this.btSaveFicheClient);
            this.pnlFicheClient.Location = new System.Drawing.Point(3, 3);
            this.pnlFicheClient.Name = "pnlFicheClient";
            this.pnlFicheClient.Size = new System.Drawing.Size(965, 598);
            this.pnlFicheClient.TabIndex = 0;
            // 
            // chkCollectData
            // 
            this.chkCollectData.AutoSize = true;
            this.chkCollectData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCollectData.Location = new System.Drawing.Point(8, 8);
            this.chkCollectData.Name = "chkCollectData";
            this.chkCollectData.Size = new System.Drawing.Size(206, 17);
            this.chkCollectData.TabIndex = 0;
            this.chkCollectData.Tag = "fc_collecte_donnee";
            this.chkCollectData.Text = "Collecte de données minimale";
            this.chkCollectData.UseVisualStyleBackColor = true;
            this.chkCollectData.CheckedChanged += new System.EventHandler(this.chkCollectData_CheckedChanged);
            // 
            // grpFicheClient
            // 
            this.grpFicheClient.Controls.Add(this.chkFcSociete);
            this.grpFicheClient.Controls.Add(this.chkFcAdresse);
            this.grpFicheClient.Controls.Add(this.chkFcPays);
            this.grpFicheClient.Controls.Add(this.chkFcPortable);
            this.grpFicheClient.Controls.Add(this.chkFcMail);
            this.grpFicheClient.Controls.Add(this.chkFcNaissance);
            this.grpFicheClient.Controls.Add(this.ckkFcGroupe);
            this.grpFicheClient.Controls.Add(this.chkFcActivite);
            this.grpFicheClient.Controls.Add(this.chkFcComments);
            this.grpFicheClient.Controls.Add(this.chkFcDesactive);
            this.grpFicheClient.Controls.Add(this.chkFicheEnfant);
            this.grpFicheClient.Controls.Add(this.grpFcCommands);
            this.grpFicheClient.Controls.Add(this.grpFcPanneaux);
            this.grpFicheClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpFicheClient.Location = new System.Drawing.Point(8, 32);
            this.grpFicheClient.Name = "grpFicheClient";
            this.grpFicheClient.Size = new System.Drawing.Size(460, 300);
            this.grpFicheClient.TabIndex = 1;
            this.grpFicheClient.TabStop = false;
            this.grpFicheClient.Text = "Champs de la fiche client";
            // 
            // chkFcSociete
            // 
            this.chkFcSociete.AutoSize = true;
            this.chkFcSociete.Location = new System.Drawing.Point(10, 22);
            this.chkFcSociete.Name = "chkFcSociete";
            this.chkFcSociete.Size = new System.Drawing.Size(69, 17);
            this.chkFcSociete.TabIndex = 0;
            this.chkFcSociete.Tag = "fc_societe";
            this.chkFcSociete.Text = "Société";
            this.chkFcSociete.UseVisualStyleBackColor = true;
            // 
            // chkFcAdresse
            // 
            this.chkFcAdresse.AutoSize = true;
            this.chkFcAdresse.Location = new System.Drawing.Point(10, 44);
            this.chkFcAdresse.Name = "chkFcAdresse";
            this.chkFcAdresse.Size = new System.Drawing.Size(69, 17);
            this.chkFcAdresse.TabIndex = 1;
            this.chkFcAdresse.Tag = "fc_adresse";
            this.chkFcAdresse.Text = "Adresse";
            this.chkFcAdresse.UseVisualStyleBackColor = true;
            // 
            // chkFcPays
            // 
            this.chkFcPays.AutoSize = true;
            this.chkFcPays.Location = new System.Drawing.Point(10, 66);
            this.chkFcPays.Name = "chkFcPays";
            this.chkFcPays.Size = new System.Drawing.Size(50, 17);
            this.chkFcPays.TabIndex = 2;
            this.chkFcPays.Tag = "fc_pays";
            this.chkFcPays.Text = "Pays";
            this.chkFcPays.UseVisualStyleBackColor = true;
            // 
            // chkFcPortable
            // 
            this.chkFcPortable.AutoSize = true;
            this.chkFcPortable.Location = new System.Drawing.Point(10, 88);
            this.chkFcPortable.Name = "chkFcPortable";
            this.chkFcPortable.Size = new System.Drawing.Size(76, 17);
            this.chkFcPortable.TabIndex = 3;
            this.chkFcPortable.Tag = "fc_portable";
            this.chkFcPortable.Text = "Portable";
            this.chkFcPortable.UseVisualStyleBackColor = true;
            // 
            // chkFcMail
            // 
            this.chkFcMail.AutoSize = true;
            this.chkFcMail.Location = new System.Drawing.Point(10, 110);
            this.chkFcMail.Name = "chkFcMail";
            this.chkFcMail.Size = new System.Drawing.Size(50, 17);
            this.chkFcMail.TabIndex = 4;
            this.chkFcMail.Tag = "fc_mail";
            this.chkFcMail.Text = "Mail";
            this.chkFcMail.UseVisualStyleBackColor = true;
            // 
            // chkFcNaissance
            // 
            this.chkFcNaissance.AutoSize = true;
            this.chkFcNaissance.Location = new System.Drawing.Point(10, 132);
            this.chkFcNaissance.Name = "chkFcNaissance";
            this.chkFcNaissance.Size = new System.Drawing.Size(134, 17);
            this.chkFcNaissance.TabIndex = 5;
            this.chkFcNaissance.Tag = "fc_naissance";
            this.chkFcNaissance.Text = "Date de naissance";
            this.chkFcNaissance.UseVisualStyleBackColor = true;
            // 
            // ckkFcGroupe
            // 
            this.ckkFcGroupe.AutoSize = true;
            this.ckkFcGroupe.Location = new System.Drawing.Point(10, 154);
            this.ckkFcGroupe.Name = "ckkFcGroupe";
            this.ckkFcGroupe.Size = new System.Drawing.Size(63, 17);
            this.ckkFcGroupe.TabIndex = 6;
            this.ckkFcGroupe.Tag = "fc_groupe";
            this.ckkFcGroupe.Text = "Groupe";
            this.ckkFcGroupe.UseVisualStyleBackColor = true;
            // 
            // chkFcActivite
            // 
            this.chkFcActivite.AutoSize = true;
            this.chkFcActivite.Location = new System.Drawing.Point(10, 176);
            this.chkFcActivite.Name = "chkFcActivite";
            this.chkFcActivite.Size = new System.Drawing.Size(76, 17);
            this.chkFcActivite.TabIndex = 7;
            this.chkFcActivite.Tag = "fc_activite";
            this.chkFcActivite.Text = "Activité";
            this.chkFcActivite.UseVisualStyleBackColor = true;
            // 
            // chkFcComments
            // 
            this.chkFcComments.AutoSize = true;
            this.chkFcComments.Location = new System.Drawing.Point(10, 198);
            this.chkFcComments.Name = "chkFcComments";
            this.chkFcComments.Size = new System.Drawing.Size(102, 17);
            this.chkFcComments.TabIndex = 8;
            this.chkFcComments.Tag = "fc_commentaires";
            this.chkFcComments.Text = "Commentaires";
            this.chkFcComments.UseVisualStyleBackColor = true;
            this.chkFcComments.Click += new System.EventHandler(this.chkFcComments_Click);
            // 
            // chkFcDesactive
            // 
            this.chkFcDesactive.AutoSize = true;
            this.chkFcDesactive.Location = new System.Drawing.Point(10, 220);
            this.chkFcDesactive.Name = "chkFcDesactive";
            this.chkFcDesactive.Size = new System.Drawing.Size(108, 17);
            this.chkFcDesactive.TabIndex = 9;
            this.chkFcDesactive.Tag = "fc_activation";
            this.chkFcDesactive.Text = "Désactivation";
            this.chkFcDesactive.UseVisualStyleBackColor = true;
            // 
            // chkFicheEnfant
            // 
            this.chkFicheEnfant.AutoSize = true;
            this.chkFicheEnfant.Location = new System.Drawing.Point(10, 242);
            this.chkFicheEnfant.Name = "chkFicheEnfant";
            this.chkFicheEnfant.Size = new System.Drawing.Size(102, 17);
            this.chkFicheEnfant.TabIndex = 10;
            this.chkFicheEnfant.Tag = "fc_fiche_enfant";
            this.chkFicheEnfant.Text = "Fiche enfant";
            this.chkFicheEnfant.UseVisualStyleBackColor = true;
            // 
            // grpFcCommands
            // 
            this.grpFcCommands.Controls.Add(this.chkFcCmdCarte);
            this.grpFcCommands.Controls.Add(this.chkFcCmdSimuler);
            this.grpFcCommands.Controls.Add(this.chkFcCmdHistorique);
            this.grpFcCommands.Controls.Add(this.chkFcCmdDerniereDepense);
            this.grpFcCommands.Location = new System.Drawing.Point(230, 18);
            this.grpFcCommands.Name = "grpFcCommands";
            this.grpFcCommands.Size = new System.Drawing.Size(220, 120);
            this.grpFcCommands.TabIndex = 11;
            this.grpFcCommands.TabStop = false;
            this.grpFcCommands.Text = "Commandes";
            // 
            // chkFcCmdCarte
            // 
            this.chkFcCmdCarte.AutoSize = true;
            this.chkFcCmdCarte.Location = new System.Drawing.Point(10, 20);
            this.chkFcCmdCarte.Name = "chkFcCmdCarte";
            this.chkFcCmdCarte.Size = new System.Drawing.Size(56, 17);
            this.chkFcCmdCarte.TabIndex = 0;
            this.chkFcCmdCarte.Tag = "fc_cmd_carte";
            this.chkFcCmdCarte.Text = "Carte";
            this.chkFcCmdCarte.UseVisualStyleBackColor = true;
            // 
            // chkFcCmdSimuler
            // 
            this.chkFcCmdSimuler.AutoSize = true;
            this.chkFcCmdSimuler.Location = new System.Drawing.Point(10, 42);
            this.chkFcCmdSimuler.Name = "chkFcCmdSimuler";
            this.chkFcCmdSimuler.Size = new System.Drawing.Size(128, 17);
            this.chkFcCmdSimuler.TabIndex = 1;
            this.chkFcCmdSimuler.Tag = "fc_cmd_simul_badge";
            this.chkFcCmdSimuler.Text = "Simuler le badge";
            this.chkFcCmdSimuler.UseVisualStyleBackColor = true;
            // 
            // chkFcCmdHistorique
            // 
            this.chkFcCmdHistorique.AutoSize = true;
            this.chkFcCmdHistorique.Location = new System.Drawing.Point(10, 64);
            this.chkFcCmdHistorique.Name = "chkFcCmdHistorique";
            this.chkFcCmdHistorique.Size = new System.Drawing.Size(89, 17);
            this.chkFcCmdHistorique.TabIndex = 2;
            this.chkFcCmdHistorique.Tag = "fc_cmd_hitorique";
            this.chkFcCmdHistorique.Text = "Historique";
            this.chkFcCmdHistorique.UseVisualStyleBackColor = true;
            // 
            // chkFcCmdDerniereDepense
            // 
            this.chkFcCmdDerniereDepense.AutoSize = true;
            this.chkFcCmdDerniereDepense.Location = new System.Drawing.Point(10, 86);
            this.chkFcCmdDerniereDepense.Name = "chkFcCmdDerniereDepense";
            this.chkFcCmdDerniereDepense.Size = new System.Drawing.Size(128, 17);
            this.chkFcCmdDerniereDepense.TabIndex = 3;
            this.chkFcCmdDerniereDepense.Tag = "fc_cmd_depense";
            this.chkFcCmdDerniereDepense.Text = "Dernière dépense";
            this.chkFcCmdDerniereDepense.UseVisualStyleBackColor = true;
            // 
            // grpFcPanneaux
            // 
            this.grpFcPanneaux.Controls.Add(this.chkFcDates);
            this.grpFcPanneaux.Controls.Add(this.chkFcPnlBadge);
            this.grpFcPanneaux.Controls.Add(this.chkFcPnlCa);
            this.grpFcPanneaux.Controls.Add(this.chkFcPnlMedias);
            this.grpFcPanneaux.Location = new System.Drawing.Point(230, 144);
            this.grpFcPanneaux.Name = "grpFcPanneaux";
            this.grpFcPanneaux.Size = new System.Drawing.Size(220, 120);
            this.grpFcPanneaux.TabIndex = 12;
            this.grpFcPanneaux.TabStop = false;
            this.grpFcPanneaux.Text = "Panneaux";
            // 
            // chkFcDates
            // 
            this.chkFcDates.AutoSize = true;
            this.chkFcDates.Location = new System.Drawing.Point(10, 20);
            this.chkFcDates.Name = "chkFcDates";
            this.chkFcDates.Size = new System.Drawing.Size(56, 17);
            this.chkFcDates.TabIndex = 0;
            this.chkFcDates.Tag = "fc_pnl_dates";
            this.chkFcDates.Text = "Dates";
            this.chkFcDates.UseVisualStyleBackColor = true;
            // 
            // chkFcPnlBadge
            // 
            this.chkFcPnlBadge.AutoSize = true;
            this.chkFcPnlBadge.Location = new System.Drawing.Point(10, 42);
            this.chkFcPnlBadge.Name = "chkFcPnlBadge";
            this.chkFcPnlBadge.Size = new System.Drawing.Size(56, 17);
            this.chkFcPnlBadge.TabIndex = 1;
            this.chkFcPnlBadge.Tag = "fc_pnl_badge";
            this.chkFcPnlBadge.Text = "Badge";
            this.chkFcPnlBadge.UseVisualStyleBackColor = true;
            // 
            // chkFcPnlCa
            // 
            this.chkFcPnlCa.AutoSize = true;
            this.chkFcPnlCa.Location = new System.Drawing.Point(10, 64);
            this.chkFcPnlCa.Name = "chkFcPnlCa";
            this.chkFcPnlCa.Size = new System.Drawing.Size(141, 17);
            this.chkFcPnlCa.TabIndex = 2;
            this.chkFcPnlCa.Tag = "fc_pnl_ca";
            this.chkFcPnlCa.Text = "Chiffre d'affaires";
            this.chkFcPnlCa.UseVisualStyleBackColor = true;
            // 
            // chkFcPnlMedias
            // 
            this.chkFcPnlMedias.AutoSize = true;
            this.chkFcPnlMedias.Location = new System.Drawing.Point(10, 86);
            this.chkFcPnlMedias.Name = "chkFcPnlMedias";
            this.chkFcPnlMedias.Size = new System.Drawing.Size(63, 17);
            this.chkFcPnlMedias.TabIndex = 3;
            this.chkFcPnlMedias.Tag = "fc_pnl_medias";
            this.chkFcPnlMedias.Text = "Médias";
            this.chkFcPnlMedias.UseVisualStyleBackColor = true;
            // 
            // grpTctChampsObl
            // 
            this.grpTctChampsObl.Controls.Add(this.chkTctAdresse);
            this.grpTctChampsObl.Controls.Add(this.chkTctPortable);
            this.grpTctChampsObl.Controls.Add(this.chkTctDateNaissance);
            this.grpTctChampsObl.Controls.Add(this.chkTctMail);
            this.grpTctChampsObl.Controls.Add(this.chkTctFete);
            this.grpTctChampsObl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpTctChampsObl.Location = new System.Drawing.Point(8, 338);
            this.grpTctChampsObl.Name = "grpTctChampsObl";
            this.grpTctChampsObl.Size = new System.Drawing.Size(460, 80);
            this.grpTctChampsObl.TabIndex = 2;
            this.grpTctChampsObl.TabStop = false;
            this.grpTctChampsObl.Text = "Champs obligatoires";
            // 
            // chkTctAdresse
            // 
            this.chkTctAdresse.AutoSize = true;
            this.chkTctAdresse.Location = new System.Drawing.Point(10, 22);
            this.chkTctAdresse.Name = "chkTctAdresse";
            this.chkTctAdresse.Size = new System.Drawing.Size(69, 17);
            this.chkTctAdresse.TabIndex = 0;
            this.chkTctAdresse.Tag = "cmpobl_adresse";
            this.chkTctAdresse.Text = "Adresse";
            this.chkTctAdresse.UseVisualStyleBackColor = true;
            // 
            // chkTctPortable
            // 
            this.chkTctPortable.AutoSize = true;
            this.chkTctPortable.Location = new System.Drawing.Point(160, 22);
            this.chkTctPortable.Name = "chkTctPortable";
            this.chkTctPortable.Size = new System.Drawing.Size(76, 17);
            this.chkTctPortable.TabIndex = 1;
            this.chkTctPortable.Tag = "cmpobl_gsm";
            this.chkTctPortable.Text = "Portable";
            this.chkTctPortable.UseVisualStyleBackColor = true;
            // 
            // chkTctDateNaissance
            // 
            this.chkTctDateNaissance.AutoSize = true;
            this.chkTctDateNaissance.Location = new System.Drawing.Point(310, 22);
            this.chkTctDateNaissance.Name = "chkTctDateNaissance";
            this.chkTctDateNaissance.Size = new System.Drawing.Size(134, 17);
            this.chkTctDateNaissance.TabIndex = 2;
            this.chkTctDateNaissance.Tag = "cmpobl_naissance";
            this.chkTctDateNaissance.Text = "Date de naissance";
            this.chkTctDateNaissance.UseVisualStyleBackColor = true;
            // 
            // chkTctMail
            // 
            this.chkTctMail.AutoSize = true;
            this.chkTctMail.Location = new System.Drawing.Point(10, 46);
            this.chkTctMail.Name = "chkTctMail";
            this.chkTctMail.Size = new System.Drawing.Size(50, 17);
            this.chkTctMail.TabIndex = 3;
            this.chkTctMail.Tag = "cmpobl_mail";
            this.chkTctMail.Text = "Mail";
            this.chkTctMail.UseVisualStyleBackColor = true;
            // 
            // chkTctFete
            // 
            this.chkTctFete.AutoSize = true;
            this.chkTctFete.Location = new System.Drawing.Point(160, 46);
            this.chkTctFete.Name = "chkTctFete";
            this.chkTctFete.Size = new System.Drawing.Size(50, 17);
            this.chkTctFete.TabIndex = 4;
            this.chkTctFete.Tag = "cmpobl_fete";
            this.chkTctFete.Text = "Fête";
            this.chkTctFete.UseVisualStyleBackColor = true;
            // 
            // pnlCnil
            // 
            this.pnlCnil.Controls.Add(this.lblTitreCnil);
            this.pnlCnil.Controls.Add(this.rtbCnil);
            this.pnlCnil.Controls.Add(this.label42);
            this.pnlCnil.Location = new System.Drawing.Point(480, 8);
            this.pnlCnil.Name = "pnlCnil";
            this.pnlCnil.Size = new System.Drawing.Size(440, 524);
            this.pnlCnil.TabIndex = 3;
            // 
            // lblTitreCnil
            // 
            this.lblTitreCnil.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTitreCnil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitreCnil.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblTitreCnil.Location = new System.Drawing.Point(0, 0);
            this.lblTitreCnil.Name = "lblTitreCnil";
            this.lblTitreCnil.Size = new System.Drawing.Size(436, 20);
            this.lblTitreCnil.TabIndex = 0;
            this.lblTitreCnil.Text = "Bon CNIL (cliquer ici pour modifier le texte)";
            this.lblTitreCnil.Click += new System.EventHandler(this.lblTitreCnil_Click);
            // 
            // rtbCnil
            // 
            this.rtbCnil.Location = new System.Drawing.Point(0, 24);
            this.rtbCnil.Name = "rtbCnil";
            this.rtbCnil.ReadOnly = true;
            this.rtbCnil.Size = new System.Drawing.Size(436, 470);
            this.rtbCnil.TabIndex = 1;
            this.rtbCnil.Tag = "fidel_local_bon_cnil";
            this.rtbCnil.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseDoubleClick);
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(0, 500);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(436, 20);
            this.label42.TabIndex = 2;
            this.label42.Text = "Double-cliquer sur le texte pour le modifier";
            // 
            // btSaveFicheClient
            // 
            this.btSaveFicheClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSaveFicheClient.ForeColor = System.Drawing.Color.Green;
            this.btSaveFicheClient.Location = new System.Drawing.Point(8, 540);
            this.btSaveFicheClient.Name = "btSaveFicheClient";
            this.btSaveFicheClient.Size = new System.Drawing.Size(460, 50);
            this.btSaveFicheClient.TabIndex = 4;
            this.btSaveFicheClient.Text = "Enregistrer la configuration";
            this.btSaveFicheClient.UseVisualStyleBackColor = true;
            this.btSaveFicheClient.Click += new System.EventHandler(this.btSaveFicheClient_Click);
            // 
            // tabPageAdoAccomp
            // 
            this.tabPageAdoAccomp.Controls.Add(this.pnlAdoAccomp);
            this.tabPageAdoAccomp.Location = new System.Drawing.Point(4, 22);
            this.tabPageAdoAccomp.Name = "tabPageAdoAccomp";
            this.tabPageAdoAccomp.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAdoAccomp.Size = new System.Drawing.Size(973, 605);
            this.tabPageAdoAccomp.TabIndex = 12;
            this.tabPageAdoAccomp.Text = "Ado / Accompagnant";
            this.tabPageAdoAccomp.UseVisualStyleBackColor = true;
            // 
            // pnlAdoAccomp
            // 
            this.pnlAdoAccomp.Controls.Add(this.chk_Ado_Actif);
            this.pnlAdoAccomp.Controls.Add(this.grpAdoAccomp);
            this.pnlAdoAccomp.Controls.Add(this.btSaveAdoAccomp);
            this.pnlAdoAccomp.Location = new System.Drawing.Point(3, 3);
            this.pnlAdoAccomp.Name = "pnlAdoAccomp";
            this.pnlAdoAccomp.Size = new System.Drawing.Size(965, 598);
            this.pnlAdoAccomp.TabIndex = 0;
            // 
            // chk_Ado_Actif
            // 
            this.chk_Ado_Actif.AutoSize = true;
            this.chk_Ado_Actif.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_Ado_Actif.Location = new System.Drawing.Point(27, 10);
            this.chk_Ado_Actif.Name = "chk_Ado_Actif";
            this.chk_Ado_Actif.Size = new System.Drawing.Size(329, 17);
            this.chk_Ado_Actif.TabIndex = 0;
            this.chk_Ado_Actif.Tag = "ado_ctl_actif";
            this.chk_Ado_Actif.Text = "Contrôle des adolescents et accompagnants actif";
            this.chk_Ado_Actif.UseVisualStyleBackColor = true;
            this.chk_Ado_Actif.CheckedChanged += new System.EventHandler(this.chk_Ado_Actif_CheckedChanged);
            // 
            // grpAdoAccomp
            // 
            this.grpAdoAccomp.Controls.Add(this.textBox8);
            this.grpAdoAccomp.Controls.Add(this.numericUpDown3);
            this.grpAdoAccomp.Controls.Add(this.textBox9);
            this.grpAdoAccomp.Controls.Add(this.panel12);
            this.grpAdoAccomp.Controls.Add(this.panel10);
            this.grpAdoAccomp.Controls.Add(this.pnl_Ado_Actif);
            this.grpAdoAccomp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpAdoAccomp.Location = new System.Drawing.Point(27, 36);
            this.grpAdoAccomp.Name = "grpAdoAccomp";
            this.grpAdoAccomp.Size = new System.Drawing.Size(590, 250);
            this.grpAdoAccomp.TabIndex = 1;
            this.grpAdoAccomp.TabStop = false;
            this.grpAdoAccomp.Text = "Adolescents / accompagnants";
            // 
            // textBox8
            // 
            this.textBox8.BackColor = System.Drawing.Color.White;
            this.textBox8.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox8.Location = new System.Drawing.Point(19, 214);
            this.textBox8.Multiline = true;
            this.textBox8.Name = "textBox8";
            this.textBox8.ReadOnly = true;
            this.textBox8.Size = new System.Drawing.Size(187, 30);
            this.textBox8.TabIndex = 0;
        }
    }
}
