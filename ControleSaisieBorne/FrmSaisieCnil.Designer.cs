using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using BeltaRo;

namespace ControleSaisieBorne
{
    public class FrmSaisieCnil : System.Windows.Forms.Form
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSaisieCnil));
            this.grpIdentity = new System.Windows.Forms.GroupBox();
            this.rdbCivMme = new System.Windows.Forms.RadioButton();
            this.rdbCivMlle = new System.Windows.Forms.RadioButton();
            this.rdbCivMr = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.lblPrenomLib = new System.Windows.Forms.Label();
            this.lblNomLib = new System.Windows.Forms.Label();
            this.lblFormatDateNaissance = new System.Windows.Forms.Label();
            this.grpContact = new System.Windows.Forms.GroupBox();
            this.lblMail = new System.Windows.Forms.Label();
            this.lblAdresse = new System.Windows.Forms.Label();
            this.lblAdresseSuite = new System.Windows.Forms.Label();
            this.lblCodePostal = new System.Windows.Forms.Label();
            this.lblVille = new System.Windows.Forms.Label();
            this.lblPortableConfirm = new System.Windows.Forms.Label();
            this.lblPortable = new System.Windows.Forms.Label();
            this.tmrInactive = new System.Windows.Forms.Timer(this.components);
            this.tmrMessages = new System.Windows.Forms.Timer(this.components);
            this.tmrTopMost = new System.Windows.Forms.Timer(this.components);
            this.pnlInactive = new System.Windows.Forms.Panel();
            this.lblExit1 = new System.Windows.Forms.Label();
            this.lblExit0 = new System.Windows.Forms.Label();
            this.txtBadge = new System.Windows.Forms.TextBox();
            this.lblInformation = new System.Windows.Forms.Label();
            this.tmrCibBlink = new System.Windows.Forms.Timer(this.components);
            this.pnlCont = new System.Windows.Forms.Panel();
            this.grpPortable = new System.Windows.Forms.GroupBox();
            this.grpFicheEnfant = new System.Windows.Forms.GroupBox();
            this.rdbGarcon = new System.Windows.Forms.RadioButton();
            this.rdbFille = new System.Windows.Forms.RadioButton();
            this.pnlEnfants = new System.Windows.Forms.Panel();
            this.lblNele_3 = new System.Windows.Forms.Label();
            this.lblEnfant_3 = new System.Windows.Forms.Label();
            this.lblNele_2 = new System.Windows.Forms.Label();
            this.lblEnfant_2 = new System.Windows.Forms.Label();
            this.lblNele_1 = new System.Windows.Forms.Label();
            this.lblEnfant_1 = new System.Windows.Forms.Label();
            this.lblNele_0 = new System.Windows.Forms.Label();
            this.lblEnfant_0 = new System.Windows.Forms.Label();
            this.lglAgeEnfant = new System.Windows.Forms.Label();
            this.lblFormatAgeEnfant = new System.Windows.Forms.Label();
            this.lblPrenomEnfant = new System.Windows.Forms.Label();
            this.grpChampsPersos = new System.Windows.Forms.GroupBox();
            this.ctlChampsPersos = new ControleChampsPersos.ControleChampsPersos();
            this.pnlIdentite = new System.Windows.Forms.Panel();
            this.pnlConfirm = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblConfirm = new System.Windows.Forms.Label();
            this.picImageInactive = new System.Windows.Forms.PictureBox();
            this.btEnfant_3 = new System.Windows.Forms.Button();
            this.btEnfant_2 = new System.Windows.Forms.Button();
            this.btEnfant_1 = new System.Windows.Forms.Button();
            this.btEnfant_0 = new System.Windows.Forms.Button();
            this.picLogoSmall = new System.Windows.Forms.PictureBox();
            this.pnlError = new System.Windows.Forms.Panel();
            this.lblTitreError = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.pnlAcceptCnil = new AdvancedControls.AdvancedPanel();
            this.rtfTextCnil = new System.Windows.Forms.RichTextBox();
            this.advancedPanel3 = new AdvancedControls.AdvancedPanel();
            this.picEnter = new System.Windows.Forms.PictureBox();
            this.picAcceptCnil = new System.Windows.Forms.PictureBox();
            this.AdlblAcceptCnil = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.advancedPanel2 = new AdvancedControls.AdvancedPanel();
            this.btCnilQuit = new AdvancedControls.RoundedButton();
            this.AdlblTitreCnil = new System.Windows.Forms.Label();
            this.ctlClavier = new ControleClavierAlphaSpace.ControleClavierAlpha();
            this.pnlCivilite = new AdvancedControls.AdvancedPanel();
            this.btCivMr = new AdvancedControls.RoundedButton();
            this.btCivMlle = new AdvancedControls.RoundedButton();
            this.btCivMmme = new AdvancedControls.RoundedButton();
            this.btSave = new AdvancedControls.RoundedButton();
            this.btReset = new AdvancedControls.RoundedButton();
            this.AdtxtPortableConfirm = new AdvancedControls.AvancedTextBox();
            this.AdtxtPortable = new AdvancedControls.AvancedTextBox();
            this.btAjouter = new AdvancedControls.RoundedButton();
            this.AdtxtPrenomEnfant = new AdvancedControls.AvancedTextBox();
            this.AdtxtNeLeEnfant = new AdvancedControls.AvancedTextBox();
            this.AdtxtNaissance = new AdvancedControls.AvancedTextBox();
            this.AdtxtNom = new AdvancedControls.AvancedTextBox();
            this.AdtxtPrenom = new AdvancedControls.AvancedTextBox();
            this.AdcboVille = new AdvancedControls.AvancedComboBox();
            this.AdtxtMail = new AdvancedControls.AvancedTextBox();
            this.AdtxtCodePostal = new AdvancedControls.AvancedTextBox();
            this.AdtxtAdresseSuite = new AdvancedControls.AvancedTextBox();
            this.AdtxtAdresse = new AdvancedControls.AvancedTextBox();
            this.grpIdentity.SuspendLayout();
            this.grpContact.SuspendLayout();
            this.pnlInactive.SuspendLayout();
            this.pnlCont.SuspendLayout();
            this.grpPortable.SuspendLayout();
            this.grpFicheEnfant.SuspendLayout();
            this.pnlEnfants.SuspendLayout();
            this.grpChampsPersos.SuspendLayout();
            this.pnlIdentite.SuspendLayout();
            this.pnlConfirm.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImageInactive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSmall)).BeginInit();
            this.pnlError.SuspendLayout();
            this.pnlAcceptCnil.SuspendLayout();
            this.advancedPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEnter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAcceptCnil)).BeginInit();
            this.advancedPanel2.SuspendLayout();
            this.pnlCivilite.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpIdentity
            // 
            this.grpIdentity.Controls.Add(this.AdtxtNaissance);
            this.grpIdentity.Controls.Add(this.AdtxtNom);
            this.grpIdentity.Controls.Add(this.AdtxtPrenom);
            this.grpIdentity.Controls.Add(this.rdbCivMme);
            this.grpIdentity.Controls.Add(this.rdbCivMlle);
            this.grpIdentity.Controls.Add(this.rdbCivMr);
            this.grpIdentity.Controls.Add(this.label16);
            this.grpIdentity.Controls.Add(this.lblPrenomLib);
            this.grpIdentity.Controls.Add(this.lblNomLib);
            this.grpIdentity.Controls.Add(this.lblFormatDateNaissance);
            this.grpIdentity.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.grpIdentity.ForeColor = System.Drawing.Color.Gold;
            this.grpIdentity.Location = new System.Drawing.Point(8, 124);
            this.grpIdentity.Name = "grpIdentity";
            this.grpIdentity.Size = new System.Drawing.Size(377, 203);
            this.grpIdentity.TabIndex = 0;
            this.grpIdentity.TabStop = false;
            this.grpIdentity.Text = "Identité";
            // 
            // rdbCivMme
            // 
            this.rdbCivMme.AutoSize = true;
            this.rdbCivMme.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.rdbCivMme.ForeColor = System.Drawing.Color.White;
            this.rdbCivMme.Location = new System.Drawing.Point(97, 22);
            this.rdbCivMme.Name = "rdbCivMme";
            this.rdbCivMme.Size = new System.Drawing.Size(82, 30);
            this.rdbCivMme.TabIndex = 0;
            this.rdbCivMme.Tag = "civilite_cli";
            this.rdbCivMme.Text = "Mme";
            this.rdbCivMme.UseVisualStyleBackColor = true;
            this.rdbCivMme.CheckedChanged += new System.EventHandler(this.rdbMr_CheckedChanged);
            // 
            // rdbCivMlle
            // 
            this.rdbCivMlle.AutoSize = true;
            this.rdbCivMlle.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.rdbCivMlle.ForeColor = System.Drawing.Color.White;
            this.rdbCivMlle.Location = new System.Drawing.Point(196, 22);
            this.rdbCivMlle.Name = "rdbCivMlle";
            this.rdbCivMlle.Size = new System.Drawing.Size(74, 30);
            this.rdbCivMlle.TabIndex = 1;
            this.rdbCivMlle.Tag = "civilite_cli";
            this.rdbCivMlle.Text = "Mlle";
            this.rdbCivMlle.UseVisualStyleBackColor = true;
            this.rdbCivMlle.CheckedChanged += new System.EventHandler(this.rdbMr_CheckedChanged);
            // 
            // rdbCivMr
            // 
            this.rdbCivMr.AutoSize = true;
            this.rdbCivMr.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.rdbCivMr.ForeColor = System.Drawing.Color.White;
            this.rdbCivMr.Location = new System.Drawing.Point(287, 22);
            this.rdbCivMr.Name = "rdbCivMr";
            this.rdbCivMr.Size = new System.Drawing.Size(57, 30);
            this.rdbCivMr.TabIndex = 2;
            this.rdbCivMr.Tag = "civilite_cli";
            this.rdbCivMr.Text = "Mr";
            this.rdbCivMr.UseVisualStyleBackColor = true;
            this.rdbCivMr.CheckedChanged += new System.EventHandler(this.rdbMr_CheckedChanged);
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(17, 162);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(76, 21);
            this.label16.TabIndex = 67;
            this.label16.Text = "Né le";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPrenomLib
            // 
            this.lblPrenomLib.BackColor = System.Drawing.Color.Transparent;
            this.lblPrenomLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrenomLib.ForeColor = System.Drawing.Color.White;
            this.lblPrenomLib.Location = new System.Drawing.Point(4, 63);
            this.lblPrenomLib.Name = "lblPrenomLib";
            this.lblPrenomLib.Size = new System.Drawing.Size(91, 21);
            this.lblPrenomLib.TabIndex = 65;
            this.lblPrenomLib.Text = "Prénom";
            this.lblPrenomLib.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNomLib
            // 
            this.lblNomLib.BackColor = System.Drawing.Color.Transparent;
            this.lblNomLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNomLib.ForeColor = System.Drawing.Color.White;
            this.lblNomLib.Location = new System.Drawing.Point(19, 110);
            this.lblNomLib.Name = "lblNomLib";
            this.lblNomLib.Size = new System.Drawing.Size(76, 21);
            this.lblNomLib.TabIndex = 63;
            this.lblNomLib.Text = "Nom";
            this.lblNomLib.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFormatDateNaissance
            // 
            this.lblFormatDateNaissance.BackColor = System.Drawing.Color.Transparent;
            this.lblFormatDateNaissance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblFormatDateNaissance.ForeColor = System.Drawing.Color.Silver;
            this.lblFormatDateNaissance.Location = new System.Drawing.Point(241, 158);
            this.lblFormatDateNaissance.Name = "lblFormatDateNaissance";
            this.lblFormatDateNaissance.Size = new System.Drawing.Size(129, 32);
            this.lblFormatDateNaissance.TabIndex = 72;
            this.lblFormatDateNaissance.Text = "JJMMAAAA";
            this.lblFormatDateNaissance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpContact
            // 
            this.grpContact.BackColor = System.Drawing.Color.Black;
            this.grpContact.Controls.Add(this.AdcboVille);
            this.grpContact.Controls.Add(this.AdtxtMail);
            this.grpContact.Controls.Add(this.AdtxtCodePostal);
            this.grpContact.Controls.Add(this.AdtxtAdresseSuite);
            this.grpContact.Controls.Add(this.AdtxtAdresse);
            this.grpContact.Controls.Add(this.lblMail);
            this.grpContact.Controls.Add(this.lblAdresse);
            this.grpContact.Controls.Add(this.lblAdresseSuite);
            this.grpContact.Controls.Add(this.lblCodePostal);
            this.grpContact.Controls.Add(this.lblVille);
            this.grpContact.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.grpContact.ForeColor = System.Drawing.Color.Gold;
            this.grpContact.Location = new System.Drawing.Point(403, 12);
            this.grpContact.Name = "grpContact";
            this.grpContact.Size = new System.Drawing.Size(469, 280);
            this.grpContact.TabIndex = 1;
            this.grpContact.TabStop = false;
            this.grpContact.Text = "Contact";
            // 
            // lblMail
            // 
            this.lblMail.BackColor = System.Drawing.Color.Transparent;
            this.lblMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblMail.ForeColor = System.Drawing.Color.White;
            this.lblMail.Location = new System.Drawing.Point(21, 237);
            this.lblMail.Name = "lblMail";
            this.lblMail.Size = new System.Drawing.Size(100, 19);
            this.lblMail.TabIndex = 103;
            this.lblMail.Text = "E-mail";
            this.lblMail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAdresse
            // 
            this.lblAdresse.BackColor = System.Drawing.Color.Transparent;
            this.lblAdresse.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblAdresse.ForeColor = System.Drawing.Color.White;
            this.lblAdresse.Location = new System.Drawing.Point(7, 38);
            this.lblAdresse.Name = "lblAdresse";
            this.lblAdresse.Size = new System.Drawing.Size(100, 19);
            this.lblAdresse.TabIndex = 91;
            this.lblAdresse.Text = "Adresse";
            this.lblAdresse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAdresseSuite
            // 
            this.lblAdresseSuite.BackColor = System.Drawing.Color.Transparent;
            this.lblAdresseSuite.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblAdresseSuite.ForeColor = System.Drawing.Color.White;
            this.lblAdresseSuite.Location = new System.Drawing.Point(21, 86);
            this.lblAdresseSuite.Name = "lblAdresseSuite";
            this.lblAdresseSuite.Size = new System.Drawing.Size(100, 19);
            this.lblAdresseSuite.TabIndex = 92;
            this.lblAdresseSuite.Text = "Suite";
            this.lblAdresseSuite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCodePostal
            // 
            this.lblCodePostal.BackColor = System.Drawing.Color.Transparent;
            this.lblCodePostal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblCodePostal.ForeColor = System.Drawing.Color.White;
            this.lblCodePostal.Location = new System.Drawing.Point(-12, 133);
            this.lblCodePostal.Name = "lblCodePostal";
            this.lblCodePostal.Size = new System.Drawing.Size(133, 19);
            this.lblCodePostal.TabIndex = 93;
            this.lblCodePostal.Text = "Code Postal";
            this.lblCodePostal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVille
            // 
            this.lblVille.BackColor = System.Drawing.Color.Transparent;
            this.lblVille.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblVille.ForeColor = System.Drawing.Color.White;
            this.lblVille.Location = new System.Drawing.Point(62, 180);
            this.lblVille.Name = "lblVille";
            this.lblVille.Size = new System.Drawing.Size(59, 19);
            this.lblVille.TabIndex = 94;
            this.lblVille.Text = "Ville";
            this.lblVille.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPortableConfirm
            // 
            this.lblPortableConfirm.BackColor = System.Drawing.Color.Transparent;
            this.lblPortableConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblPortableConfirm.ForeColor = System.Drawing.Color.White;
            this.lblPortableConfirm.Location = new System.Drawing.Point(37, 57);
            this.lblPortableConfirm.Name = "lblPortableConfirm";
            this.lblPortableConfirm.Size = new System.Drawing.Size(129, 53);
            this.lblPortableConfirm.TabIndex = 105;
            this.lblPortableConfirm.Text = "Confirmation Portable";
            this.lblPortableConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPortable
            // 
            this.lblPortable.BackColor = System.Drawing.Color.Transparent;
            this.lblPortable.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblPortable.ForeColor = System.Drawing.Color.White;
            this.lblPortable.Location = new System.Drawing.Point(76, 26);
            this.lblPortable.Name = "lblPortable";
            this.lblPortable.Size = new System.Drawing.Size(90, 29);
            this.lblPortable.TabIndex = 97;
            this.lblPortable.Text = "Portable";
            this.lblPortable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tmrInactive
            // 
            this.tmrInactive.Tick += new System.EventHandler(this.tmrInactive_Tick);
            // 
            // tmrMessages
            // 
            this.tmrMessages.Interval = 3000;
            this.tmrMessages.Tick += new System.EventHandler(this.tmrMessages_Tick);
            // 
            // tmrTopMost
            // 
            this.tmrTopMost.Enabled = true;
            this.tmrTopMost.Tick += new System.EventHandler(this.tmrTopMost_Tick);
            // 
            // pnlInactive
            // 
            this.pnlInactive.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlInactive.Controls.Add(this.lblExit1);
            this.pnlInactive.Controls.Add(this.lblExit0);
            this.pnlInactive.Controls.Add(this.txtBadge);
            this.pnlInactive.Controls.Add(this.picImageInactive);
            this.pnlInactive.Location = new System.Drawing.Point(26, 12);
            this.pnlInactive.Name = "pnlInactive";
            this.pnlInactive.Size = new System.Drawing.Size(52, 69);
            this.pnlInactive.TabIndex = 104;
            this.pnlInactive.Click += new System.EventHandler(this.pnlInactive_Click);
            this.pnlInactive.DoubleClick += new System.EventHandler(this.pnlInactive_DoubleClick);
            // 
            // lblExit1
            // 
            this.lblExit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExit1.BackColor = System.Drawing.Color.Transparent;
            this.lblExit1.ForeColor = System.Drawing.Color.Transparent;
            this.lblExit1.Location = new System.Drawing.Point(-37, 3);
            this.lblExit1.Name = "lblExit1";
            this.lblExit1.Size = new System.Drawing.Size(86, 81);
            this.lblExit1.TabIndex = 4;
            this.lblExit1.DoubleClick += new System.EventHandler(this.lblExit_DoubleClick);
            // 
            // lblExit0
            // 
            this.lblExit0.BackColor = System.Drawing.Color.Transparent;
            this.lblExit0.ForeColor = System.Drawing.Color.Transparent;
            this.lblExit0.Location = new System.Drawing.Point(3, 4);
            this.lblExit0.Name = "lblExit0";
            this.lblExit0.Size = new System.Drawing.Size(86, 81);
            this.lblExit0.TabIndex = 1;
            this.lblExit0.DoubleClick += new System.EventHandler(this.lblExit_DoubleClick);
            // 
            // txtBadge
            // 
            this.txtBadge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBadge.BackColor = System.Drawing.Color.Gray;
            this.txtBadge.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBadge.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtBadge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtBadge.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtBadge.Location = new System.Drawing.Point(-54, 49);
            this.txtBadge.MaxLength = 15;
            this.txtBadge.Name = "txtBadge";
            this.txtBadge.Size = new System.Drawing.Size(100, 13);
            this.txtBadge.TabIndex = 0;
            this.txtBadge.Visible = false;
            this.txtBadge.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBadge_KeyUp);
            // 
            // lblInformation
            // 
            this.lblInformation.BackColor = System.Drawing.Color.Transparent;
            this.lblInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInformation.ForeColor = System.Drawing.Color.Silver;
            this.lblInformation.Location = new System.Drawing.Point(403, 407);
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.Size = new System.Drawing.Size(469, 87);
            this.lblInformation.TabIndex = 106;
            this.lblInformation.Text = "Assurez-vous de nous transmettre vos coordonnées complètes afin que vous puissiez" +
                " recevoir toutes nos offres privilèges\r\n";
            this.lblInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tmrCibBlink
            // 
            this.tmrCibBlink.Enabled = true;
            this.tmrCibBlink.Interval = 500;
            this.tmrCibBlink.Tick += new System.EventHandler(this.tmrCibBlink_Tick);
            // 
            // pnlCont
            // 
            this.pnlCont.BackColor = System.Drawing.Color.Black;
            this.pnlCont.Controls.Add(this.pnlCivilite);
            this.pnlCont.Controls.Add(this.btSave);
            this.pnlCont.Controls.Add(this.btReset);
            this.pnlCont.Controls.Add(this.grpPortable);
            this.pnlCont.Controls.Add(this.grpFicheEnfant);
            this.pnlCont.Controls.Add(this.grpChampsPersos);
            this.pnlCont.Controls.Add(this.pnlIdentite);
            this.pnlCont.Controls.Add(this.pnlError);
            this.pnlCont.Controls.Add(this.lblInformation);
            this.pnlCont.Controls.Add(this.grpContact);
            this.pnlCont.Location = new System.Drawing.Point(113, 5);
            this.pnlCont.Name = "pnlCont";
            this.pnlCont.Size = new System.Drawing.Size(1330, 565);
            this.pnlCont.TabIndex = 0;
            this.pnlCont.Visible = false;
            // 
            // grpPortable
            // 
            this.grpPortable.BackColor = System.Drawing.Color.Black;
            this.grpPortable.Controls.Add(this.AdtxtPortableConfirm);
            this.grpPortable.Controls.Add(this.AdtxtPortable);
            this.grpPortable.Controls.Add(this.lblPortable);
            this.grpPortable.Controls.Add(this.lblPortableConfirm);
            this.grpPortable.Location = new System.Drawing.Point(403, 292);
            this.grpPortable.Name = "grpPortable";
            this.grpPortable.Size = new System.Drawing.Size(469, 114);
            this.grpPortable.TabIndex = 2;
            this.grpPortable.TabStop = false;
            // 
            // grpFicheEnfant
            // 
            this.grpFicheEnfant.BackColor = System.Drawing.Color.Black;
            this.grpFicheEnfant.Controls.Add(this.btAjouter);
            this.grpFicheEnfant.Controls.Add(this.AdtxtPrenomEnfant);
            this.grpFicheEnfant.Controls.Add(this.AdtxtNeLeEnfant);
            this.grpFicheEnfant.Controls.Add(this.rdbGarcon);
            this.grpFicheEnfant.Controls.Add(this.rdbFille);
            this.grpFicheEnfant.Controls.Add(this.pnlEnfants);
            this.grpFicheEnfant.Controls.Add(this.lglAgeEnfant);
            this.grpFicheEnfant.Controls.Add(this.lblFormatAgeEnfant);
            this.grpFicheEnfant.Controls.Add(this.lblPrenomEnfant);
            this.grpFicheEnfant.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.grpFicheEnfant.ForeColor = System.Drawing.Color.Gold;
            this.grpFicheEnfant.Location = new System.Drawing.Point(907, 12);
            this.grpFicheEnfant.Name = "grpFicheEnfant";
            this.grpFicheEnfant.Size = new System.Drawing.Size(400, 344);
            this.grpFicheEnfant.TabIndex = 3;
            this.grpFicheEnfant.TabStop = false;
            this.grpFicheEnfant.Text = "Informations enfants";
            this.grpFicheEnfant.Visible = false;
            // 
            // rdbGarcon
            // 
            this.rdbGarcon.AutoSize = true;
            this.rdbGarcon.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdbGarcon.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.rdbGarcon.ForeColor = System.Drawing.Color.White;
            this.rdbGarcon.Location = new System.Drawing.Point(265, 113);
            this.rdbGarcon.Name = "rdbGarcon";
            this.rdbGarcon.Size = new System.Drawing.Size(105, 30);
            this.rdbGarcon.TabIndex = 3;
            this.rdbGarcon.TabStop = true;
            this.rdbGarcon.Text = "Garçon";
            this.rdbGarcon.UseVisualStyleBackColor = true;
            // 
            // rdbFille
            // 
            this.rdbFille.AutoSize = true;
            this.rdbFille.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdbFille.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold);
            this.rdbFille.ForeColor = System.Drawing.Color.White;
            this.rdbFille.Location = new System.Drawing.Point(300, 73);
            this.rdbFille.Name = "rdbFille";
            this.rdbFille.Size = new System.Drawing.Size(70, 30);
            this.rdbFille.TabIndex = 2;
            this.rdbFille.Text = "Fille";
            this.rdbFille.UseVisualStyleBackColor = true;
            // 
            // pnlEnfants
            // 
            this.pnlEnfants.BackColor = System.Drawing.Color.Black;
            this.pnlEnfants.Controls.Add(this.lblNele_3);
            this.pnlEnfants.Controls.Add(this.lblEnfant_3);
            this.pnlEnfants.Controls.Add(this.lblNele_2);
            this.pnlEnfants.Controls.Add(this.lblEnfant_2);
            this.pnlEnfants.Controls.Add(this.lblNele_1);
            this.pnlEnfants.Controls.Add(this.lblEnfant_1);
            this.pnlEnfants.Controls.Add(this.btEnfant_3);
            this.pnlEnfants.Controls.Add(this.btEnfant_2);
            this.pnlEnfants.Controls.Add(this.btEnfant_1);
            this.pnlEnfants.Controls.Add(this.btEnfant_0);
            this.pnlEnfants.Controls.Add(this.lblNele_0);
            this.pnlEnfants.Controls.Add(this.lblEnfant_0);
            this.pnlEnfants.Location = new System.Drawing.Point(19, 177);
            this.pnlEnfants.Name = "pnlEnfants";
            this.pnlEnfants.Size = new System.Drawing.Size(358, 162);
            this.pnlEnfants.TabIndex = 78;
            // 
            // lblNele_3
            // 
            this.lblNele_3.ForeColor = System.Drawing.Color.White;
            this.lblNele_3.Location = new System.Drawing.Point(166, 127);
            this.lblNele_3.Name = "lblNele_3";
            this.lblNele_3.Size = new System.Drawing.Size(96, 22);
            this.lblNele_3.TabIndex = 11;
            this.lblNele_3.Text = "00/00/0000";
            this.lblNele_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNele_3.Visible = false;
            // 
            // lblEnfant_3
            // 
            this.lblEnfant_3.ForeColor = System.Drawing.Color.White;
            this.lblEnfant_3.Location = new System.Drawing.Point(8, 127);
            this.lblEnfant_3.Name = "lblEnfant_3";
            this.lblEnfant_3.Size = new System.Drawing.Size(160, 22);
            this.lblEnfant_3.TabIndex = 10;
            this.lblEnfant_3.Text = "label4";
            this.lblEnfant_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEnfant_3.Visible = false;
            // 
            // lblNele_2
            // 
            this.lblNele_2.ForeColor = System.Drawing.Color.White;
            this.lblNele_2.Location = new System.Drawing.Point(166, 89);
            this.lblNele_2.Name = "lblNele_2";
            this.lblNele_2.Size = new System.Drawing.Size(96, 22);
            this.lblNele_2.TabIndex = 9;
            this.lblNele_2.Text = "00/00/0000";
            this.lblNele_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNele_2.Visible = false;
            // 
            // lblEnfant_2
            // 
            this.lblEnfant_2.ForeColor = System.Drawing.Color.White;
            this.lblEnfant_2.Location = new System.Drawing.Point(8, 89);
            this.lblEnfant_2.Name = "lblEnfant_2";
            this.lblEnfant_2.Size = new System.Drawing.Size(160, 22);
            this.lblEnfant_2.TabIndex = 8;
            this.lblEnfant_2.Text = "label3";
            this.lblEnfant_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEnfant_2.Visible = false;
            // 
            // lblNele_1
            // 
            this.lblNele_1.ForeColor = System.Drawing.Color.White;
            this.lblNele_1.Location = new System.Drawing.Point(166, 51);
            this.lblNele_1.Name = "lblNele_1";
            this.lblNele_1.Size = new System.Drawing.Size(96, 22);
            this.lblNele_1.TabIndex = 7;
            this.lblNele_1.Text = "00/00/0000";
            this.lblNele_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNele_1.Visible = false;
            // 
            // lblEnfant_1
            // 
            this.lblEnfant_1.ForeColor = System.Drawing.Color.White;
            this.lblEnfant_1.Location = new System.Drawing.Point(8, 51);
            this.lblEnfant_1.Name = "lblEnfant_1";
            this.lblEnfant_1.Size = new System.Drawing.Size(160, 22);
            this.lblEnfant_1.TabIndex = 6;
            this.lblEnfant_1.Text = "label2";
            this.lblEnfant_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEnfant_1.Visible = false;
            // 
            // lblNele_0
            // 
            this.lblNele_0.ForeColor = System.Drawing.Color.White;
            this.lblNele_0.Location = new System.Drawing.Point(166, 13);
            this.lblNele_0.Name = "lblNele_0";
            this.lblNele_0.Size = new System.Drawing.Size(96, 22);
            this.lblNele_0.TabIndex = 1;
            this.lblNele_0.Text = "00/00/0000";
            this.lblNele_0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNele_0.Visible = false;
            // 
            // lblEnfant_0
            // 
            this.lblEnfant_0.ForeColor = System.Drawing.Color.White;
            this.lblEnfant_0.Location = new System.Drawing.Point(8, 13);
            this.lblEnfant_0.Name = "lblEnfant_0";
            this.lblEnfant_0.Size = new System.Drawing.Size(160, 22);
            this.lblEnfant_0.TabIndex = 0;
            this.lblEnfant_0.Text = "label1";
            this.lblEnfant_0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEnfant_0.Visible = false;
            // 
            // lglAgeEnfant
            // 
            this.lglAgeEnfant.BackColor = System.Drawing.Color.Transparent;
            this.lglAgeEnfant.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lglAgeEnfant.ForeColor = System.Drawing.Color.White;
            this.lglAgeEnfant.Location = new System.Drawing.Point(17, 79);
            this.lglAgeEnfant.Name = "lglAgeEnfant";
            this.lglAgeEnfant.Size = new System.Drawing.Size(76, 21);
            this.lglAgeEnfant.TabIndex = 74;
            this.lglAgeEnfant.Text = "Né le";
            this.lglAgeEnfant.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFormatAgeEnfant
            // 
            this.lblFormatAgeEnfant.BackColor = System.Drawing.Color.Transparent;
            this.lblFormatAgeEnfant.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblFormatAgeEnfant.ForeColor = System.Drawing.Color.Silver;
            this.lblFormatAgeEnfant.Location = new System.Drawing.Point(96, 98);
            this.lblFormatAgeEnfant.Name = "lblFormatAgeEnfant";
            this.lblFormatAgeEnfant.Size = new System.Drawing.Size(140, 32);
            this.lblFormatAgeEnfant.TabIndex = 75;
            this.lblFormatAgeEnfant.Text = "JJMMAAAA";
            this.lblFormatAgeEnfant.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPrenomEnfant
            // 
            this.lblPrenomEnfant.BackColor = System.Drawing.Color.Transparent;
            this.lblPrenomEnfant.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrenomEnfant.ForeColor = System.Drawing.Color.White;
            this.lblPrenomEnfant.Location = new System.Drawing.Point(3, 38);
            this.lblPrenomEnfant.Name = "lblPrenomEnfant";
            this.lblPrenomEnfant.Size = new System.Drawing.Size(90, 21);
            this.lblPrenomEnfant.TabIndex = 67;
            this.lblPrenomEnfant.Text = "Prénom";
            this.lblPrenomEnfant.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpChampsPersos
            // 
            this.grpChampsPersos.BackColor = System.Drawing.Color.Black;
            this.grpChampsPersos.Controls.Add(this.ctlChampsPersos);
            this.grpChampsPersos.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.grpChampsPersos.ForeColor = System.Drawing.Color.Gold;
            this.grpChampsPersos.Location = new System.Drawing.Point(18, 345);
            this.grpChampsPersos.Name = "grpChampsPersos";
            this.grpChampsPersos.Size = new System.Drawing.Size(375, 167);
            this.grpChampsPersos.TabIndex = 111;
            this.grpChampsPersos.TabStop = false;
            this.grpChampsPersos.Text = "Champs personnalisés";
            this.grpChampsPersos.Visible = false;
            // 
            // ctlChampsPersos
            // 
            this.ctlChampsPersos.BackColor = System.Drawing.Color.Black;
            this.ctlChampsPersos.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.ctlChampsPersos.ForeColor = System.Drawing.Color.Teal;
            this.ctlChampsPersos.Location = new System.Drawing.Point(7, 20);
            this.ctlChampsPersos.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.ctlChampsPersos.Name = "ctlChampsPersos";
            this.ctlChampsPersos.Size = new System.Drawing.Size(360, 121);
            this.ctlChampsPersos.TabIndex = 0;
            // 
            // pnlIdentite
            // 
            this.pnlIdentite.BackColor = System.Drawing.Color.Black;
            this.pnlIdentite.Controls.Add(this.picLogoSmall);
            this.pnlIdentite.Controls.Add(this.grpIdentity);
            this.pnlIdentite.Location = new System.Drawing.Point(8, 11);
            this.pnlIdentite.Name = "pnlIdentite";
            this.pnlIdentite.Size = new System.Drawing.Size(390, 334);
            this.pnlIdentite.TabIndex = 0;
            // 
            // pnlConfirm
            // 
            this.pnlConfirm.BackColor = System.Drawing.Color.Red;
            this.pnlConfirm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlConfirm.Controls.Add(this.panel1);
            this.pnlConfirm.Location = new System.Drawing.Point(21, 375);
            this.pnlConfirm.Margin = new System.Windows.Forms.Padding(0);
            this.pnlConfirm.Name = "pnlConfirm";
            this.pnlConfirm.Size = new System.Drawing.Size(116, 129);
            this.pnlConfirm.TabIndex = 100;
            this.pnlConfirm.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lblConfirm);
            this.panel1.Location = new System.Drawing.Point(11, 11);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(93, 107);
            this.panel1.TabIndex = 1;
            // 
            // lblConfirm
            // 
            this.lblConfirm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold);
            this.lblConfirm.ForeColor = System.Drawing.Color.Brown;
            this.lblConfirm.Location = new System.Drawing.Point(0, 0);
            this.lblConfirm.Name = "lblConfirm";
            this.lblConfirm.Size = new System.Drawing.Size(93, 107);
            this.lblConfirm.TabIndex = 0;
            this.lblConfirm.Text = "Vos renseignements ont bien été enregistrés, vous pouvez aller chercher votre bad" +
                "ge.";
            this.lblConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picImageInactive
            // 
            this.picImageInactive.Location = new System.Drawing.Point(18, 150);
            this.picImageInactive.Name = "picImageInactive";
            this.picImageInactive.Size = new System.Drawing.Size(100, 50);
            this.picImageInactive.TabIndex = 3;
            this.picImageInactive.TabStop = false;
            this.picImageInactive.Click += new System.EventHandler(this.picImageInactive_Click);
            // 
            // btEnfant_3
            // 
            this.btEnfant_3.FlatAppearance.BorderSize = 0;
            this.btEnfant_3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEnfant_3.Image = global::ControleSaisieBorne.Properties.Resources.Supprimer_32;
            this.btEnfant_3.Location = new System.Drawing.Point(304, 120);
            this.btEnfant_3.Name = "btEnfant_3";
            this.btEnfant_3.Size = new System.Drawing.Size(42, 36);
            this.btEnfant_3.TabIndex = 5;
            this.btEnfant_3.UseVisualStyleBackColor = true;
            this.btEnfant_3.Visible = false;
            this.btEnfant_3.Click += new System.EventHandler(this.btEnfant_0_Click);
            // 
            // btEnfant_2
            // 
            this.btEnfant_2.FlatAppearance.BorderSize = 0;
            this.btEnfant_2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEnfant_2.Image = global::ControleSaisieBorne.Properties.Resources.Supprimer_32;
            this.btEnfant_2.Location = new System.Drawing.Point(304, 82);
            this.btEnfant_2.Name = "btEnfant_2";
            this.btEnfant_2.Size = new System.Drawing.Size(42, 36);
            this.btEnfant_2.TabIndex = 4;
            this.btEnfant_2.UseVisualStyleBackColor = true;
            this.btEnfant_2.Visible = false;
            this.btEnfant_2.Click += new System.EventHandler(this.btEnfant_0_Click);
            // 
            // btEnfant_1
            // 
            this.btEnfant_1.FlatAppearance.BorderSize = 0;
            this.btEnfant_1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEnfant_1.Image = global::ControleSaisieBorne.Properties.Resources.Supprimer_32;
            this.btEnfant_1.Location = new System.Drawing.Point(304, 44);
            this.btEnfant_1.Name = "btEnfant_1";
            this.btEnfant_1.Size = new System.Drawing.Size(42, 36);
            this.btEnfant_1.TabIndex = 3;
            this.btEnfant_1.UseVisualStyleBackColor = true;
            this.btEnfant_1.Visible = false;
            this.btEnfant_1.Click += new System.EventHandler(this.btEnfant_0_Click);
            // 
            // btEnfant_0
            // 
            this.btEnfant_0.BackColor = System.Drawing.Color.Black;
            this.btEnfant_0.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btEnfant_0.FlatAppearance.BorderSize = 0;
            this.btEnfant_0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEnfant_0.Image = global::ControleSaisieBorne.Properties.Resources.Supprimer_32;
            this.btEnfant_0.Location = new System.Drawing.Point(304, 6);
            this.btEnfant_0.Name = "btEnfant_0";
            this.btEnfant_0.Size = new System.Drawing.Size(42, 36);
            this.btEnfant_0.TabIndex = 2;
            this.btEnfant_0.UseVisualStyleBackColor = false;
            this.btEnfant_0.Visible = false;
            this.btEnfant_0.Click += new System.EventHandler(this.btEnfant_0_Click);
            // 
            // picLogoSmall
            // 
            this.picLogoSmall.Image = global::ControleSaisieBorne.Properties.Resources.LANLERIX_LOGO11;
            this.picLogoSmall.Location = new System.Drawing.Point(56, 5);
            this.picLogoSmall.Name = "picLogoSmall";
            this.picLogoSmall.Size = new System.Drawing.Size(284, 108);
            this.picLogoSmall.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLogoSmall.TabIndex = 108;
            this.picLogoSmall.TabStop = false;
            // 
            // pnlError
            // 
            this.pnlError.BackColor = System.Drawing.Color.Transparent;
            this.pnlError.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlError.BackgroundImage")));
            this.pnlError.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlError.Controls.Add(this.lblTitreError);
            this.pnlError.Controls.Add(this.lblError);
            this.pnlError.Location = new System.Drawing.Point(888, 300);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(36, 26);
            this.pnlError.TabIndex = 95;
            this.pnlError.Visible = false;
            // 
            // lblTitreError
            // 
            this.lblTitreError.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.lblTitreError.ForeColor = System.Drawing.Color.Red;
            this.lblTitreError.Location = new System.Drawing.Point(165, 55);
            this.lblTitreError.Name = "lblTitreError";
            this.lblTitreError.Size = new System.Drawing.Size(273, 31);
            this.lblTitreError.TabIndex = 97;
            this.lblTitreError.Text = "label2";
            this.lblTitreError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblError
            // 
            this.lblError.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(141, 131);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(312, 148);
            this.lblError.TabIndex = 96;
            this.lblError.Text = "label2";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlAcceptCnil
            // 
            this.pnlAcceptCnil.BackColor = System.Drawing.Color.Transparent;
            this.pnlAcceptCnil.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.pnlAcceptCnil.Controls.Add(this.rtfTextCnil);
            this.pnlAcceptCnil.Controls.Add(this.advancedPanel3);
            this.pnlAcceptCnil.Controls.Add(this.advancedPanel2);
            this.pnlAcceptCnil.EdgeWidth = 2;
            this.pnlAcceptCnil.EndColor = System.Drawing.Color.Silver;
            this.pnlAcceptCnil.FlatBorderColor = System.Drawing.Color.Transparent;
            this.pnlAcceptCnil.ForeColor = System.Drawing.Color.Cornsilk;
            this.pnlAcceptCnil.Location = new System.Drawing.Point(98, 249);
            this.pnlAcceptCnil.Name = "pnlAcceptCnil";
            this.pnlAcceptCnil.Padding = new System.Windows.Forms.Padding(10);
            this.pnlAcceptCnil.RectRadius = 20;
            this.pnlAcceptCnil.ShadowColor = System.Drawing.Color.Transparent;
            this.pnlAcceptCnil.ShadowShift = 0;
            this.pnlAcceptCnil.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.pnlAcceptCnil.Size = new System.Drawing.Size(534, 384);
            this.pnlAcceptCnil.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(238)))), ((int)(((byte)(249)))));
            this.pnlAcceptCnil.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.pnlAcceptCnil.TabIndex = 109;
            // 
            // rtfTextCnil
            // 
            this.rtfTextCnil.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtfTextCnil.Font = new System.Drawing.Font("Arial", 14F);
            this.rtfTextCnil.Location = new System.Drawing.Point(13, 94);
            this.rtfTextCnil.Margin = new System.Windows.Forms.Padding(10);
            this.rtfTextCnil.Name = "rtfTextCnil";
            this.rtfTextCnil.Size = new System.Drawing.Size(509, 160);
            this.rtfTextCnil.TabIndex = 106;
            this.rtfTextCnil.Text = resources.GetString("rtfTextCnil.Text");
            // 
            // advancedPanel3
            // 
            this.advancedPanel3.BackColor = System.Drawing.Color.Transparent;
            this.advancedPanel3.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.advancedPanel3.Controls.Add(this.picEnter);
            this.advancedPanel3.Controls.Add(this.picAcceptCnil);
            this.advancedPanel3.Controls.Add(this.AdlblAcceptCnil);
            this.advancedPanel3.Controls.Add(this.label2);
            this.advancedPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.advancedPanel3.EdgeWidth = 2;
            this.advancedPanel3.EndColor = System.Drawing.Color.WhiteSmoke;
            this.advancedPanel3.FlatBorderColor = System.Drawing.Color.Transparent;
            this.advancedPanel3.Location = new System.Drawing.Point(10, 263);
            this.advancedPanel3.Name = "advancedPanel3";
            this.advancedPanel3.RectRadius = 10;
            this.advancedPanel3.ShadowColor = System.Drawing.Color.DimGray;
            this.advancedPanel3.ShadowShift = 0;
            this.advancedPanel3.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.advancedPanel3.Size = new System.Drawing.Size(514, 111);
            this.advancedPanel3.StartColor = System.Drawing.Color.WhiteSmoke;
            this.advancedPanel3.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.advancedPanel3.TabIndex = 4;
            // 
            // picEnter
            // 
            this.picEnter.Image = global::ControleSaisieBorne.Properties.Resources.Enter;
            this.picEnter.Location = new System.Drawing.Point(338, 37);
            this.picEnter.Name = "picEnter";
            this.picEnter.Size = new System.Drawing.Size(108, 60);
            this.picEnter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picEnter.TabIndex = 112;
            this.picEnter.TabStop = false;
            this.picEnter.Visible = false;
            this.picEnter.Click += new System.EventHandler(this.picEnter_Click);
            // 
            // picAcceptCnil
            // 
            this.picAcceptCnil.BackColor = System.Drawing.Color.White;
            this.picAcceptCnil.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picAcceptCnil.Image = global::ControleSaisieBorne.Properties.Resources.Oui;
            this.picAcceptCnil.Location = new System.Drawing.Point(227, 37);
            this.picAcceptCnil.Name = "picAcceptCnil";
            this.picAcceptCnil.Size = new System.Drawing.Size(56, 60);
            this.picAcceptCnil.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAcceptCnil.TabIndex = 111;
            this.picAcceptCnil.TabStop = false;
            this.picAcceptCnil.Click += new System.EventHandler(this.picAcceptCnil_Click);
            // 
            // AdlblAcceptCnil
            // 
            this.AdlblAcceptCnil.BackColor = System.Drawing.Color.Transparent;
            this.AdlblAcceptCnil.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.AdlblAcceptCnil.ForeColor = System.Drawing.Color.Black;
            this.AdlblAcceptCnil.Location = new System.Drawing.Point(69, 49);
            this.AdlblAcceptCnil.Name = "AdlblAcceptCnil";
            this.AdlblAcceptCnil.Size = new System.Drawing.Size(152, 44);
            this.AdlblAcceptCnil.TabIndex = 110;
            this.AdlblAcceptCnil.Text = "J\'ACCEPTE";
            this.AdlblAcceptCnil.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(13, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(351, 28);
            this.label2.TabIndex = 109;
            this.label2.Text = "Cochez ci-dessous pour accepter, puis enter";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // advancedPanel2
            // 
            this.advancedPanel2.BackColor = System.Drawing.Color.Transparent;
            this.advancedPanel2.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.advancedPanel2.Controls.Add(this.btCnilQuit);
            this.advancedPanel2.Controls.Add(this.AdlblTitreCnil);
            this.advancedPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.advancedPanel2.EdgeWidth = 2;
            this.advancedPanel2.EndColor = System.Drawing.Color.DimGray;
            this.advancedPanel2.FlatBorderColor = System.Drawing.Color.Transparent;
            this.advancedPanel2.Location = new System.Drawing.Point(10, 10);
            this.advancedPanel2.Name = "advancedPanel2";
            this.advancedPanel2.RectRadius = 10;
            this.advancedPanel2.ShadowColor = System.Drawing.Color.DimGray;
            this.advancedPanel2.ShadowShift = 0;
            this.advancedPanel2.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.advancedPanel2.Size = new System.Drawing.Size(514, 75);
            this.advancedPanel2.StartColor = System.Drawing.Color.DimGray;
            this.advancedPanel2.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.advancedPanel2.TabIndex = 3;
            // 
            // btCnilQuit
            // 
            this.btCnilQuit.BackColor = System.Drawing.Color.Transparent;
            this.btCnilQuit.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.btCnilQuit.ButtonImage = global::ControleSaisieBorne.Properties.Resources.CloseWindow;
            this.btCnilQuit.ButtonImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btCnilQuit.ButtonImageOnly = AdvancedControls.RoundedButton.ButtonStyle.OnlyImage;
            this.btCnilQuit.ButtonText = "";
            this.btCnilQuit.ButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btCnilQuit.ButtonTextColor = System.Drawing.Color.Black;
            this.btCnilQuit.EdgeWidth = 2;
            this.btCnilQuit.EndColor = System.Drawing.Color.DarkGray;
            this.btCnilQuit.FlatBorderColor = System.Drawing.Color.Transparent;
            this.btCnilQuit.Location = new System.Drawing.Point(437, 8);
            this.btCnilQuit.Name = "btCnilQuit";
            this.btCnilQuit.Padding = new System.Windows.Forms.Padding(5);
            this.btCnilQuit.RectRadius = 10;
            this.btCnilQuit.ShadowColor = System.Drawing.Color.DimGray;
            this.btCnilQuit.ShadowShift = 0;
            this.btCnilQuit.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.btCnilQuit.Size = new System.Drawing.Size(67, 59);
            this.btCnilQuit.StartColor = System.Drawing.Color.White;
            this.btCnilQuit.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.btCnilQuit.TabIndex = 18;
            this.btCnilQuit.Button_click += new AdvancedControls.RoundedButton.ButttonClickHandler(this.btCnilQuit_Click);
            // 
            // AdlblTitreCnil
            // 
            this.AdlblTitreCnil.AutoSize = true;
            this.AdlblTitreCnil.BackColor = System.Drawing.Color.Transparent;
            this.AdlblTitreCnil.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold);
            this.AdlblTitreCnil.ForeColor = System.Drawing.Color.Yellow;
            this.AdlblTitreCnil.Location = new System.Drawing.Point(56, 18);
            this.AdlblTitreCnil.Name = "AdlblTitreCnil";
            this.AdlblTitreCnil.Size = new System.Drawing.Size(366, 37);
            this.AdlblTitreCnil.TabIndex = 2;
            this.AdlblTitreCnil.Text = "ACCEPTATION CNIL     ";
            this.AdlblTitreCnil.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctlClavier
            // 
            this.ctlClavier.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ctlClavier.BackGroundColorButtonsAlpha = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsControl = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsNumeric = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsSpecial = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorControlAlpha = System.Drawing.Color.Black;
            this.ctlClavier.BackGroundColorControlNumeric = System.Drawing.Color.Black;
            this.ctlClavier.DisplayZoneTexte = true;
            this.ctlClavier.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ctlClavier.ForeColor = System.Drawing.Color.White;
            this.ctlClavier.ForeGroundColorButtonsAlpha = System.Drawing.Color.White;
            this.ctlClavier.ForeGroundColorButtonsControl = System.Drawing.Color.White;
            this.ctlClavier.ForeGroundColorButtonsNumeric = System.Drawing.Color.White;
            this.ctlClavier.ForeGroundColorButtonsSpecial = System.Drawing.Color.White;
            this.ctlClavier.isNumeric = false;
            this.ctlClavier.Location = new System.Drawing.Point(0, 570);
            this.ctlClavier.MaxLength = 32767;
            this.ctlClavier.Name = "ctlClavier";
            this.ctlClavier.Size = new System.Drawing.Size(1457, 259);
            this.ctlClavier.TabIndex = 3;
            this.ctlClavier.TabStop = false;
            this.ctlClavier.Value = "";
            this.ctlClavier.BoutonKey_Click += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonClickHandler(this.controleClavierAlpha1_BoutonKey_Click);
            this.ctlClavier.BoutonKey_Move += new ControleClavierAlphaSpace.ControleClavierAlpha.ButtonMoveHandler(this.controleClavierAlpha1_BoutonKey_Move);
            // 
            // pnlCivilite
            // 
            this.pnlCivilite.BackColor = System.Drawing.Color.Transparent;
            this.pnlCivilite.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.pnlCivilite.Controls.Add(this.btCivMr);
            this.pnlCivilite.Controls.Add(this.btCivMlle);
            this.pnlCivilite.Controls.Add(this.btCivMmme);
            this.pnlCivilite.EdgeWidth = 2;
            this.pnlCivilite.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.pnlCivilite.FlatBorderColor = System.Drawing.Color.Red;
            this.pnlCivilite.Location = new System.Drawing.Point(599, 513);
            this.pnlCivilite.Name = "pnlCivilite";
            this.pnlCivilite.RectRadius = 20;
            this.pnlCivilite.ShadowColor = System.Drawing.Color.Transparent;
            this.pnlCivilite.ShadowShift = 0;
            this.pnlCivilite.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.pnlCivilite.Size = new System.Drawing.Size(325, 343);
            this.pnlCivilite.StartColor = System.Drawing.Color.Red;
            this.pnlCivilite.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.pnlCivilite.TabIndex = 109;
            // 
            // btCivMr
            // 
            this.btCivMr.BackColor = System.Drawing.Color.Transparent;
            this.btCivMr.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.btCivMr.ButtonImage = null;
            this.btCivMr.ButtonImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btCivMr.ButtonImageOnly = AdvancedControls.RoundedButton.ButtonStyle.OnlyText;
            this.btCivMr.ButtonText = "MONSIEUR";
            this.btCivMr.ButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btCivMr.ButtonTextColor = System.Drawing.Color.White;
            this.btCivMr.EdgeWidth = 2;
            this.btCivMr.EndColor = System.Drawing.Color.Silver;
            this.btCivMr.FlatBorderColor = System.Drawing.Color.Transparent;
            this.btCivMr.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.btCivMr.Location = new System.Drawing.Point(27, 234);
            this.btCivMr.Name = "btCivMr";
            this.btCivMr.Padding = new System.Windows.Forms.Padding(5);
            this.btCivMr.RectRadius = 10;
            this.btCivMr.ShadowColor = System.Drawing.Color.DimGray;
            this.btCivMr.ShadowShift = 0;
            this.btCivMr.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.btCivMr.Size = new System.Drawing.Size(271, 78);
            this.btCivMr.StartColor = System.Drawing.Color.Black;
            this.btCivMr.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.btCivMr.TabIndex = 2;
            this.btCivMr.Tag = "btCivMr";
            this.btCivMr.Button_click += new AdvancedControls.RoundedButton.ButttonClickHandler(this.btCibilite_click);
            // 
            // btCivMlle
            // 
            this.btCivMlle.BackColor = System.Drawing.Color.Transparent;
            this.btCivMlle.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.btCivMlle.ButtonImage = null;
            this.btCivMlle.ButtonImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btCivMlle.ButtonImageOnly = AdvancedControls.RoundedButton.ButtonStyle.OnlyText;
            this.btCivMlle.ButtonText = "MADEMOISELLE";
            this.btCivMlle.ButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btCivMlle.ButtonTextColor = System.Drawing.Color.White;
            this.btCivMlle.EdgeWidth = 2;
            this.btCivMlle.EndColor = System.Drawing.Color.Silver;
            this.btCivMlle.FlatBorderColor = System.Drawing.Color.Transparent;
            this.btCivMlle.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.btCivMlle.Location = new System.Drawing.Point(27, 132);
            this.btCivMlle.Name = "btCivMlle";
            this.btCivMlle.Padding = new System.Windows.Forms.Padding(5);
            this.btCivMlle.RectRadius = 10;
            this.btCivMlle.ShadowColor = System.Drawing.Color.DimGray;
            this.btCivMlle.ShadowShift = 0;
            this.btCivMlle.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.btCivMlle.Size = new System.Drawing.Size(271, 78);
            this.btCivMlle.StartColor = System.Drawing.Color.Black;
            this.btCivMlle.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.btCivMlle.TabIndex = 1;
            this.btCivMlle.Tag = "btCivMlle";
            this.btCivMlle.Button_click += new AdvancedControls.RoundedButton.ButttonClickHandler(this.btCibilite_click);
            // 
            // btCivMmme
            // 
            this.btCivMmme.BackColor = System.Drawing.Color.Transparent;
            this.btCivMmme.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.btCivMmme.ButtonImage = null;
            this.btCivMmme.ButtonImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btCivMmme.ButtonImageOnly = AdvancedControls.RoundedButton.ButtonStyle.OnlyText;
            this.btCivMmme.ButtonText = "MADAME";
            this.btCivMmme.ButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btCivMmme.ButtonTextColor = System.Drawing.Color.White;
            this.btCivMmme.EdgeWidth = 2;
            this.btCivMmme.EndColor = System.Drawing.Color.Silver;
            this.btCivMmme.FlatBorderColor = System.Drawing.Color.Transparent;
            this.btCivMmme.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
            this.btCivMmme.Location = new System.Drawing.Point(30, 33);
            this.btCivMmme.Name = "btCivMmme";
            this.btCivMmme.Padding = new System.Windows.Forms.Padding(5);
            this.btCivMmme.RectRadius = 10;
            this.btCivMmme.ShadowColor = System.Drawing.Color.DimGray;
            this.btCivMmme.ShadowShift = 0;
            this.btCivMmme.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.btCivMmme.Size = new System.Drawing.Size(271, 78);
            this.btCivMmme.StartColor = System.Drawing.Color.Black;
            this.btCivMmme.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.btCivMmme.TabIndex = 0;
            this.btCivMmme.Tag = "btCivMmme";
            this.btCivMmme.Button_click += new AdvancedControls.RoundedButton.ButttonClickHandler(this.btCibilite_click);
            // 
            // btSave
            // 
            this.btSave.BackColor = System.Drawing.Color.Transparent;
            this.btSave.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.btSave.ButtonImage = global::ControleSaisieBorne.Properties.Resources.Enregistrer_Trasp;
            this.btSave.ButtonImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btSave.ButtonImageOnly = AdvancedControls.RoundedButton.ButtonStyle.ImageAndText;
            this.btSave.ButtonText = "ANNULER MA FICHE";
            this.btSave.ButtonTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btSave.ButtonTextColor = System.Drawing.Color.Black;
            this.btSave.EdgeWidth = 2;
            this.btSave.EndColor = System.Drawing.Color.White;
            this.btSave.FlatBorderColor = System.Drawing.Color.Transparent;
            this.btSave.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
            this.btSave.ForeColor = System.Drawing.Color.White;
            this.btSave.Location = new System.Drawing.Point(1139, 370);
            this.btSave.Name = "btSave";
            this.btSave.Padding = new System.Windows.Forms.Padding(5);
            this.btSave.RectRadius = 10;
            this.btSave.ShadowColor = System.Drawing.Color.DimGray;
            this.btSave.ShadowShift = 0;
            this.btSave.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.btSave.Size = new System.Drawing.Size(177, 142);
            this.btSave.StartColor = System.Drawing.Color.Gray;
            this.btSave.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.btSave.TabIndex = 113;
            this.btSave.Button_click += new AdvancedControls.RoundedButton.ButttonClickHandler(this.btSave_Click);
            // 
            // btReset
            // 
            this.btReset.BackColor = System.Drawing.Color.Transparent;
            this.btReset.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.btReset.ButtonImage = global::ControleSaisieBorne.Properties.Resources.Trashbinn_Trasp;
            this.btReset.ButtonImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btReset.ButtonImageOnly = AdvancedControls.RoundedButton.ButtonStyle.ImageAndText;
            this.btReset.ButtonText = "ANNULER MA FICHE";
            this.btReset.ButtonTextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btReset.ButtonTextColor = System.Drawing.Color.Black;
            this.btReset.EdgeWidth = 2;
            this.btReset.EndColor = System.Drawing.Color.White;
            this.btReset.FlatBorderColor = System.Drawing.Color.Transparent;
            this.btReset.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Bold);
            this.btReset.ForeColor = System.Drawing.Color.White;
            this.btReset.Location = new System.Drawing.Point(907, 426);
            this.btReset.Name = "btReset";
            this.btReset.Padding = new System.Windows.Forms.Padding(5);
            this.btReset.RectRadius = 10;
            this.btReset.ShadowColor = System.Drawing.Color.DimGray;
            this.btReset.ShadowShift = 0;
            this.btReset.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.btReset.Size = new System.Drawing.Size(200, 99);
            this.btReset.StartColor = System.Drawing.Color.Gray;
            this.btReset.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.btReset.TabIndex = 112;
            this.btReset.Button_click += new AdvancedControls.RoundedButton.ButttonClickHandler(this.btReset_Click);
            // 
            // AdtxtPortableConfirm
            // 
            this.AdtxtPortableConfirm.BackColor = System.Drawing.Color.Transparent;
            this.AdtxtPortableConfirm.BackColorText = System.Drawing.Color.White;
            this.AdtxtPortableConfirm.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.AdtxtPortableConfirm.EdgeWidth = 2;
            this.AdtxtPortableConfirm.EndColor = System.Drawing.Color.White;
            this.AdtxtPortableConfirm.FlatBorderColor = System.Drawing.Color.White;
            this.AdtxtPortableConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.AdtxtPortableConfirm.ForeColor = System.Drawing.Color.Black;
            this.AdtxtPortableConfirm.Location = new System.Drawing.Point(167, 69);
            this.AdtxtPortableConfirm.MaxLength = 32767;
            this.AdtxtPortableConfirm.MyText = "";
            this.AdtxtPortableConfirm.Name = "AdtxtPortableConfirm";
            this.AdtxtPortableConfirm.RectRadius = 10;
            this.AdtxtPortableConfirm.ShadowColor = System.Drawing.Color.DimGray;
            this.AdtxtPortableConfirm.ShadowShift = 0;
            this.AdtxtPortableConfirm.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.AdtxtPortableConfirm.Size = new System.Drawing.Size(218, 29);
            this.AdtxtPortableConfirm.StartColor = System.Drawing.Color.White;
            this.AdtxtPortableConfirm.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.AdtxtPortableConfirm.TabIndex = 1;
            this.AdtxtPortableConfirm.Tag = "";
            this.AdtxtPortableConfirm.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.AdtxtPortableConfirm.TextBoxChanged += new AdvancedControls.AvancedTextBox.TextBoxChangedHandler(this.txt_TextChanged);
            this.AdtxtPortableConfirm.TextBoxClick += new AdvancedControls.AvancedTextBox.TextBoxClickHandler(this.txt_Click);
            this.AdtxtPortableConfirm.TextBoxEnter += new AdvancedControls.AvancedTextBox.TextBoxEnterHandler(this.txt_Enter);
            this.AdtxtPortableConfirm.TextBoxLeave += new AdvancedControls.AvancedTextBox.TextBoxLeaveHandler(this.txt_Leave);
            // 
            // AdtxtPortable
            // 
            this.AdtxtPortable.BackColor = System.Drawing.Color.Transparent;
            this.AdtxtPortable.BackColorText = System.Drawing.Color.White;
            this.AdtxtPortable.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.AdtxtPortable.EdgeWidth = 2;
            this.AdtxtPortable.EndColor = System.Drawing.Color.White;
            this.AdtxtPortable.FlatBorderColor = System.Drawing.Color.White;
            this.AdtxtPortable.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.AdtxtPortable.ForeColor = System.Drawing.Color.Black;
            this.AdtxtPortable.Location = new System.Drawing.Point(167, 26);
            this.AdtxtPortable.MaxLength = 32767;
            this.AdtxtPortable.MyText = "";
            this.AdtxtPortable.Name = "AdtxtPortable";
            this.AdtxtPortable.RectRadius = 10;
            this.AdtxtPortable.ShadowColor = System.Drawing.Color.DimGray;
            this.AdtxtPortable.ShadowShift = 0;
            this.AdtxtPortable.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.AdtxtPortable.Size = new System.Drawing.Size(218, 29);
            this.AdtxtPortable.StartColor = System.Drawing.Color.White;
            this.AdtxtPortable.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.AdtxtPortable.TabIndex = 0;
            this.AdtxtPortable.Tag = "gsm_cli";
            this.AdtxtPortable.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.AdtxtPortable.TextBoxChanged += new AdvancedControls.AvancedTextBox.TextBoxChangedHandler(this.txt_TextChanged);
            this.AdtxtPortable.TextBoxClick += new AdvancedControls.AvancedTextBox.TextBoxClickHandler(this.txt_Click);
            this.AdtxtPortable.TextBoxEnter += new AdvancedControls.AvancedTextBox.TextBoxEnterHandler(this.txt_Enter);
            this.AdtxtPortable.TextBoxLeave += new AdvancedControls.AvancedTextBox.TextBoxLeaveHandler(this.txt_Leave);
            // 
            // btAjouter
            // 
            this.btAjouter.BackColor = System.Drawing.Color.Transparent;
            this.btAjouter.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.btAjouter.ButtonImage = null;
            this.btAjouter.ButtonImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btAjouter.ButtonImageOnly = AdvancedControls.RoundedButton.ButtonStyle.OnlyText;
            this.btAjouter.ButtonText = "AJOUTER";
            this.btAjouter.ButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btAjouter.ButtonTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.btAjouter.EdgeWidth = 2;
            this.btAjouter.EndColor = System.Drawing.Color.WhiteSmoke;
            this.btAjouter.FlatBorderColor = System.Drawing.Color.Transparent;
            this.btAjouter.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btAjouter.ForeColor = System.Drawing.Color.Fuchsia;
            this.btAjouter.Location = new System.Drawing.Point(100, 133);
            this.btAjouter.Name = "btAjouter";
            this.btAjouter.Padding = new System.Windows.Forms.Padding(5);
            this.btAjouter.RectRadius = 10;
            this.btAjouter.ShadowColor = System.Drawing.Color.DimGray;
            this.btAjouter.ShadowShift = 0;
            this.btAjouter.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.btAjouter.Size = new System.Drawing.Size(141, 34);
            this.btAjouter.StartColor = System.Drawing.Color.LightGray;
            this.btAjouter.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.btAjouter.TabIndex = 79;
            this.btAjouter.Button_click += new AdvancedControls.RoundedButton.ButttonClickHandler(this.btAjouter_Click);
            // 
            // AdtxtPrenomEnfant
            // 
            this.AdtxtPrenomEnfant.BackColor = System.Drawing.Color.Transparent;
            this.AdtxtPrenomEnfant.BackColorText = System.Drawing.Color.White;
            this.AdtxtPrenomEnfant.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.AdtxtPrenomEnfant.EdgeWidth = 2;
            this.AdtxtPrenomEnfant.EndColor = System.Drawing.Color.White;
            this.AdtxtPrenomEnfant.FlatBorderColor = System.Drawing.Color.White;
            this.AdtxtPrenomEnfant.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.AdtxtPrenomEnfant.ForeColor = System.Drawing.Color.Black;
            this.AdtxtPrenomEnfant.Location = new System.Drawing.Point(100, 35);
            this.AdtxtPrenomEnfant.MaxLength = 32767;
            this.AdtxtPrenomEnfant.MyText = "";
            this.AdtxtPrenomEnfant.Name = "AdtxtPrenomEnfant";
            this.AdtxtPrenomEnfant.RectRadius = 10;
            this.AdtxtPrenomEnfant.ShadowColor = System.Drawing.Color.DimGray;
            this.AdtxtPrenomEnfant.ShadowShift = 0;
            this.AdtxtPrenomEnfant.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.AdtxtPrenomEnfant.Size = new System.Drawing.Size(266, 29);
            this.AdtxtPrenomEnfant.StartColor = System.Drawing.Color.White;
            this.AdtxtPrenomEnfant.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.AdtxtPrenomEnfant.TabIndex = 0;
            this.AdtxtPrenomEnfant.Tag = "";
            this.AdtxtPrenomEnfant.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.AdtxtPrenomEnfant.TextBoxChanged += new AdvancedControls.AvancedTextBox.TextBoxChangedHandler(this.txt_TextChanged);
            this.AdtxtPrenomEnfant.TextBoxClick += new AdvancedControls.AvancedTextBox.TextBoxClickHandler(this.txt_Click);
            this.AdtxtPrenomEnfant.TextBoxEnter += new AdvancedControls.AvancedTextBox.TextBoxEnterHandler(this.txt_Enter);
            this.AdtxtPrenomEnfant.TextBoxLeave += new AdvancedControls.AvancedTextBox.TextBoxLeaveHandler(this.txt_Leave);
            // 
            // AdtxtNeLeEnfant
            // 
            this.AdtxtNeLeEnfant.BackColor = System.Drawing.Color.Transparent;
            this.AdtxtNeLeEnfant.BackColorText = System.Drawing.Color.White;
            this.AdtxtNeLeEnfant.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.AdtxtNeLeEnfant.EdgeWidth = 2;
            this.AdtxtNeLeEnfant.EndColor = System.Drawing.Color.White;
            this.AdtxtNeLeEnfant.FlatBorderColor = System.Drawing.Color.White;
            this.AdtxtNeLeEnfant.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.AdtxtNeLeEnfant.ForeColor = System.Drawing.Color.Black;
            this.AdtxtNeLeEnfant.Location = new System.Drawing.Point(100, 74);
            this.AdtxtNeLeEnfant.MaxLength = 32767;
            this.AdtxtNeLeEnfant.MyText = "";
            this.AdtxtNeLeEnfant.Name = "AdtxtNeLeEnfant";
            this.AdtxtNeLeEnfant.RectRadius = 10;
            this.AdtxtNeLeEnfant.ShadowColor = System.Drawing.Color.DimGray;
            this.AdtxtNeLeEnfant.ShadowShift = 0;
            this.AdtxtNeLeEnfant.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.AdtxtNeLeEnfant.Size = new System.Drawing.Size(141, 29);
            this.AdtxtNeLeEnfant.StartColor = System.Drawing.Color.White;
            this.AdtxtNeLeEnfant.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.AdtxtNeLeEnfant.TabIndex = 1;
            this.AdtxtNeLeEnfant.Tag = "";
            this.AdtxtNeLeEnfant.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.AdtxtNeLeEnfant.TextBoxChanged += new AdvancedControls.AvancedTextBox.TextBoxChangedHandler(this.txt_TextChanged);
            this.AdtxtNeLeEnfant.TextBoxClick += new AdvancedControls.AvancedTextBox.TextBoxClickHandler(this.txt_Click);
            this.AdtxtNeLeEnfant.TextBoxEnter += new AdvancedControls.AvancedTextBox.TextBoxEnterHandler(this.txt_Enter);
            this.AdtxtNeLeEnfant.TextBoxLeave += new AdvancedControls.AvancedTextBox.TextBoxLeaveHandler(this.txt_Leave);
            // 
            // AdtxtNaissance
            // 
            this.AdtxtNaissance.BackColor = System.Drawing.Color.Transparent;
            this.AdtxtNaissance.BackColorText = System.Drawing.Color.White;
            this.AdtxtNaissance.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.AdtxtNaissance.EdgeWidth = 2;
            this.AdtxtNaissance.EndColor = System.Drawing.Color.White;
            this.AdtxtNaissance.FlatBorderColor = System.Drawing.Color.White;
            this.AdtxtNaissance.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.AdtxtNaissance.ForeColor = System.Drawing.Color.Black;
            this.AdtxtNaissance.Location = new System.Drawing.Point(99, 157);
            this.AdtxtNaissance.MaxLength = 32767;
            this.AdtxtNaissance.MyText = "";
            this.AdtxtNaissance.Name = "AdtxtNaissance";
            this.AdtxtNaissance.RectRadius = 10;
            this.AdtxtNaissance.ShadowColor = System.Drawing.Color.DimGray;
            this.AdtxtNaissance.ShadowShift = 0;
            this.AdtxtNaissance.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.AdtxtNaissance.Size = new System.Drawing.Size(141, 29);
            this.AdtxtNaissance.StartColor = System.Drawing.Color.White;
            this.AdtxtNaissance.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.AdtxtNaissance.TabIndex = 5;
            this.AdtxtNaissance.Tag = "naissance_cli";
            this.AdtxtNaissance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.AdtxtNaissance.TextBoxChanged += new AdvancedControls.AvancedTextBox.TextBoxChangedHandler(this.txt_TextChanged);
            this.AdtxtNaissance.TextBoxClick += new AdvancedControls.AvancedTextBox.TextBoxClickHandler(this.txt_Click);
            this.AdtxtNaissance.TextBoxEnter += new AdvancedControls.AvancedTextBox.TextBoxEnterHandler(this.txt_Enter);
            this.AdtxtNaissance.TextBoxLeave += new AdvancedControls.AvancedTextBox.TextBoxLeaveHandler(this.txt_Leave);
            // 
            // AdtxtNom
            // 
            this.AdtxtNom.BackColor = System.Drawing.Color.Transparent;
            this.AdtxtNom.BackColorText = System.Drawing.Color.White;
            this.AdtxtNom.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.AdtxtNom.EdgeWidth = 2;
            this.AdtxtNom.EndColor = System.Drawing.Color.White;
            this.AdtxtNom.FlatBorderColor = System.Drawing.Color.White;
            this.AdtxtNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.AdtxtNom.ForeColor = System.Drawing.Color.Black;
            this.AdtxtNom.Location = new System.Drawing.Point(95, 106);
            this.AdtxtNom.MaxLength = 32767;
            this.AdtxtNom.MyText = "";
            this.AdtxtNom.Name = "AdtxtNom";
            this.AdtxtNom.RectRadius = 10;
            this.AdtxtNom.ShadowColor = System.Drawing.Color.DimGray;
            this.AdtxtNom.ShadowShift = 0;
            this.AdtxtNom.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.AdtxtNom.Size = new System.Drawing.Size(266, 29);
            this.AdtxtNom.StartColor = System.Drawing.Color.White;
            this.AdtxtNom.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.AdtxtNom.TabIndex = 4;
            this.AdtxtNom.Tag = "nom_cli";
            this.AdtxtNom.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.AdtxtNom.TextBoxChanged += new AdvancedControls.AvancedTextBox.TextBoxChangedHandler(this.txt_TextChanged);
            this.AdtxtNom.TextBoxClick += new AdvancedControls.AvancedTextBox.TextBoxClickHandler(this.txt_Click);
            this.AdtxtNom.TextBoxEnter += new AdvancedControls.AvancedTextBox.TextBoxEnterHandler(this.txt_Enter);
            this.AdtxtNom.TextBoxLeave += new AdvancedControls.AvancedTextBox.TextBoxLeaveHandler(this.txt_Leave);
            // 
            // AdtxtPrenom
            // 
            this.AdtxtPrenom.BackColor = System.Drawing.Color.Transparent;
            this.AdtxtPrenom.BackColorText = System.Drawing.Color.White;
            this.AdtxtPrenom.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.AdtxtPrenom.EdgeWidth = 2;
            this.AdtxtPrenom.EndColor = System.Drawing.Color.White;
            this.AdtxtPrenom.FlatBorderColor = System.Drawing.Color.White;
            this.AdtxtPrenom.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.AdtxtPrenom.ForeColor = System.Drawing.Color.Black;
            this.AdtxtPrenom.Location = new System.Drawing.Point(95, 58);
            this.AdtxtPrenom.MaxLength = 32767;
            this.AdtxtPrenom.MyText = "";
            this.AdtxtPrenom.Name = "AdtxtPrenom";
            this.AdtxtPrenom.RectRadius = 10;
            this.AdtxtPrenom.ShadowColor = System.Drawing.Color.DimGray;
            this.AdtxtPrenom.ShadowShift = 0;
            this.AdtxtPrenom.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.AdtxtPrenom.Size = new System.Drawing.Size(266, 29);
            this.AdtxtPrenom.StartColor = System.Drawing.Color.White;
            this.AdtxtPrenom.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.AdtxtPrenom.TabIndex = 3;
            this.AdtxtPrenom.Tag = "prenom_cli";
            this.AdtxtPrenom.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.AdtxtPrenom.TextBoxChanged += new AdvancedControls.AvancedTextBox.TextBoxChangedHandler(this.txt_TextChanged);
            this.AdtxtPrenom.TextBoxClick += new AdvancedControls.AvancedTextBox.TextBoxClickHandler(this.txt_Click);
            this.AdtxtPrenom.TextBoxEnter += new AdvancedControls.AvancedTextBox.TextBoxEnterHandler(this.txt_Enter);
            this.AdtxtPrenom.TextBoxLeave += new AdvancedControls.AvancedTextBox.TextBoxLeaveHandler(this.txt_Leave);
            // 
            // AdcboVille
            // 
            this.AdcboVille.BackColor = System.Drawing.Color.Transparent;
            this.AdcboVille.BackColorText = System.Drawing.Color.White;
            this.AdcboVille.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.AdcboVille.EdgeWidth = 2;
            this.AdcboVille.EndColor = System.Drawing.Color.White;
            this.AdcboVille.FlatBorderColor = System.Drawing.Color.White;
            this.AdcboVille.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.AdcboVille.ForeColor = System.Drawing.Color.Black;
            this.AdcboVille.Location = new System.Drawing.Point(127, 175);
            this.AdcboVille.MaxLength = 30;
            this.AdcboVille.MyText = "";
            this.AdcboVille.Name = "AdcboVille";
            this.AdcboVille.RectRadius = 10;
            this.AdcboVille.ShadowColor = System.Drawing.Color.DimGray;
            this.AdcboVille.ShadowShift = 0;
            this.AdcboVille.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.AdcboVille.Size = new System.Drawing.Size(321, 38);
            this.AdcboVille.StartColor = System.Drawing.Color.White;
            this.AdcboVille.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.AdcboVille.TabIndex = 3;
            this.AdcboVille.Tag = "ville_cli";
            this.AdcboVille.ComboBoxTextChanged += new AdvancedControls.AvancedComboBox.ComboBoxChangedHandler(this.txt_TextChanged);
            this.AdcboVille.ComboBoxClick += new AdvancedControls.AvancedComboBox.ComboBoxClickHandler(this.txt_Click);
            this.AdcboVille.ComboBoxEnter += new AdvancedControls.AvancedComboBox.ComboBoxEnterHandler(this.txt_Enter);
            this.AdcboVille.ComboBoxLeave += new AdvancedControls.AvancedComboBox.ComboBoxLeaveHandler(this.txt_Leave);
            this.AdcboVille.ComboSelectedIndexChanged += new AdvancedControls.AvancedComboBox.ComboBoxSelectedIndexChangedHandler(this.cboVille_SelectedIndexChanged);
            // 
            // AdtxtMail
            // 
            this.AdtxtMail.BackColor = System.Drawing.Color.Transparent;
            this.AdtxtMail.BackColorText = System.Drawing.Color.White;
            this.AdtxtMail.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.AdtxtMail.EdgeWidth = 2;
            this.AdtxtMail.EndColor = System.Drawing.Color.White;
            this.AdtxtMail.FlatBorderColor = System.Drawing.Color.White;
            this.AdtxtMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.AdtxtMail.ForeColor = System.Drawing.Color.Black;
            this.AdtxtMail.Location = new System.Drawing.Point(122, 232);
            this.AdtxtMail.MaxLength = 32767;
            this.AdtxtMail.MyText = "";
            this.AdtxtMail.Name = "AdtxtMail";
            this.AdtxtMail.RectRadius = 10;
            this.AdtxtMail.ShadowColor = System.Drawing.Color.DimGray;
            this.AdtxtMail.ShadowShift = 0;
            this.AdtxtMail.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.AdtxtMail.Size = new System.Drawing.Size(326, 29);
            this.AdtxtMail.StartColor = System.Drawing.Color.White;
            this.AdtxtMail.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.AdtxtMail.TabIndex = 4;
            this.AdtxtMail.Tag = "mail_cli";
            this.AdtxtMail.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.AdtxtMail.TextBoxChanged += new AdvancedControls.AvancedTextBox.TextBoxChangedHandler(this.txt_TextChanged);
            this.AdtxtMail.TextBoxClick += new AdvancedControls.AvancedTextBox.TextBoxClickHandler(this.txt_Click);
            this.AdtxtMail.TextBoxEnter += new AdvancedControls.AvancedTextBox.TextBoxEnterHandler(this.txt_Enter);
            this.AdtxtMail.TextBoxLeave += new AdvancedControls.AvancedTextBox.TextBoxLeaveHandler(this.txt_Leave);
            // 
            // AdtxtCodePostal
            // 
            this.AdtxtCodePostal.BackColor = System.Drawing.Color.Transparent;
            this.AdtxtCodePostal.BackColorText = System.Drawing.Color.White;
            this.AdtxtCodePostal.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.AdtxtCodePostal.EdgeWidth = 2;
            this.AdtxtCodePostal.EndColor = System.Drawing.Color.White;
            this.AdtxtCodePostal.FlatBorderColor = System.Drawing.Color.White;
            this.AdtxtCodePostal.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.AdtxtCodePostal.ForeColor = System.Drawing.Color.Black;
            this.AdtxtCodePostal.Location = new System.Drawing.Point(122, 127);
            this.AdtxtCodePostal.MaxLength = 32767;
            this.AdtxtCodePostal.MyText = "";
            this.AdtxtCodePostal.Name = "AdtxtCodePostal";
            this.AdtxtCodePostal.RectRadius = 10;
            this.AdtxtCodePostal.ShadowColor = System.Drawing.Color.DimGray;
            this.AdtxtCodePostal.ShadowShift = 0;
            this.AdtxtCodePostal.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.AdtxtCodePostal.Size = new System.Drawing.Size(98, 29);
            this.AdtxtCodePostal.StartColor = System.Drawing.Color.White;
            this.AdtxtCodePostal.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.AdtxtCodePostal.TabIndex = 2;
            this.AdtxtCodePostal.Tag = "cp_cli";
            this.AdtxtCodePostal.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.AdtxtCodePostal.TextBoxChanged += new AdvancedControls.AvancedTextBox.TextBoxChangedHandler(this.txt_TextChanged);
            this.AdtxtCodePostal.TextBoxClick += new AdvancedControls.AvancedTextBox.TextBoxClickHandler(this.txt_Click);
            this.AdtxtCodePostal.TextBoxEnter += new AdvancedControls.AvancedTextBox.TextBoxEnterHandler(this.txt_Enter);
            this.AdtxtCodePostal.TextBoxLeave += new AdvancedControls.AvancedTextBox.TextBoxLeaveHandler(this.txt_Leave);
            // 
            // AdtxtAdresseSuite
            // 
            this.AdtxtAdresseSuite.BackColor = System.Drawing.Color.Transparent;
            this.AdtxtAdresseSuite.BackColorText = System.Drawing.Color.White;
            this.AdtxtAdresseSuite.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.AdtxtAdresseSuite.EdgeWidth = 2;
            this.AdtxtAdresseSuite.EndColor = System.Drawing.Color.White;
            this.AdtxtAdresseSuite.FlatBorderColor = System.Drawing.Color.White;
            this.AdtxtAdresseSuite.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.AdtxtAdresseSuite.ForeColor = System.Drawing.Color.Black;
            this.AdtxtAdresseSuite.Location = new System.Drawing.Point(123, 82);
            this.AdtxtAdresseSuite.MaxLength = 32767;
            this.AdtxtAdresseSuite.MyText = "";
            this.AdtxtAdresseSuite.Name = "AdtxtAdresseSuite";
            this.AdtxtAdresseSuite.RectRadius = 10;
            this.AdtxtAdresseSuite.ShadowColor = System.Drawing.Color.DimGray;
            this.AdtxtAdresseSuite.ShadowShift = 0;
            this.AdtxtAdresseSuite.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.AdtxtAdresseSuite.Size = new System.Drawing.Size(326, 29);
            this.AdtxtAdresseSuite.StartColor = System.Drawing.Color.White;
            this.AdtxtAdresseSuite.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.AdtxtAdresseSuite.TabIndex = 1;
            this.AdtxtAdresseSuite.Tag = "adresse_2_cli";
            this.AdtxtAdresseSuite.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.AdtxtAdresseSuite.TextBoxChanged += new AdvancedControls.AvancedTextBox.TextBoxChangedHandler(this.txt_TextChanged);
            this.AdtxtAdresseSuite.TextBoxClick += new AdvancedControls.AvancedTextBox.TextBoxClickHandler(this.txt_Click);
            this.AdtxtAdresseSuite.TextBoxEnter += new AdvancedControls.AvancedTextBox.TextBoxEnterHandler(this.txt_Enter);
            this.AdtxtAdresseSuite.TextBoxLeave += new AdvancedControls.AvancedTextBox.TextBoxLeaveHandler(this.txt_Leave);
            // 
            // AdtxtAdresse
            // 
            this.AdtxtAdresse.BackColor = System.Drawing.Color.Transparent;
            this.AdtxtAdresse.BackColorText = System.Drawing.Color.White;
            this.AdtxtAdresse.BackgroundGradientMode = AdvancedControls.AdvancedPanel.PanelGradientMode.ForwardDiagonal;
            this.AdtxtAdresse.EdgeWidth = 2;
            this.AdtxtAdresse.EndColor = System.Drawing.Color.White;
            this.AdtxtAdresse.FlatBorderColor = System.Drawing.Color.White;
            this.AdtxtAdresse.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.AdtxtAdresse.ForeColor = System.Drawing.Color.Black;
            this.AdtxtAdresse.Location = new System.Drawing.Point(108, 34);
            this.AdtxtAdresse.MaxLength = 32767;
            this.AdtxtAdresse.MyText = "";
            this.AdtxtAdresse.Name = "AdtxtAdresse";
            this.AdtxtAdresse.RectRadius = 10;
            this.AdtxtAdresse.ShadowColor = System.Drawing.Color.DimGray;
            this.AdtxtAdresse.ShadowShift = 0;
            this.AdtxtAdresse.ShadowStyle = AdvancedControls.AdvancedPanel.ShadowMode.Left;
            this.AdtxtAdresse.Size = new System.Drawing.Size(341, 29);
            this.AdtxtAdresse.StartColor = System.Drawing.Color.White;
            this.AdtxtAdresse.Style = AdvancedControls.AdvancedPanel.BevelStyle.LowProfile;
            this.AdtxtAdresse.TabIndex = 0;
            this.AdtxtAdresse.Tag = "adresse_cli";
            this.AdtxtAdresse.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.AdtxtAdresse.TextBoxChanged += new AdvancedControls.AvancedTextBox.TextBoxChangedHandler(this.txt_TextChanged);
            this.AdtxtAdresse.TextBoxClick += new AdvancedControls.AvancedTextBox.TextBoxClickHandler(this.txt_Click);
            this.AdtxtAdresse.TextBoxEnter += new AdvancedControls.AvancedTextBox.TextBoxEnterHandler(this.txt_Enter);
            this.AdtxtAdresse.TextBoxLeave += new AdvancedControls.AvancedTextBox.TextBoxLeaveHandler(this.txt_Leave);
            // 
            // FrmSaisieCnil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1457, 829);
            this.ControlBox = false;
            this.Controls.Add(this.pnlAcceptCnil);
            this.Controls.Add(this.pnlConfirm);
            this.Controls.Add(this.pnlInactive);
            this.Controls.Add(this.ctlClavier);
            this.Controls.Add(this.pnlCont);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSaisieCnil";
            this.Text = "Saisie fiche clients";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSasisieCnil_FormClosing);
            this.Load += new System.EventHandler(this.FrmSasisieCnil_Load);
            this.SizeChanged += new System.EventHandler(this.FrmSaisieCnil_SizeChanged);
            this.grpIdentity.ResumeLayout(false);
            this.grpIdentity.PerformLayout();
            this.grpContact.ResumeLayout(false);
            this.pnlInactive.ResumeLayout(false);
            this.pnlInactive.PerformLayout();
            this.pnlCont.ResumeLayout(false);
            this.grpPortable.ResumeLayout(false);
            this.grpFicheEnfant.ResumeLayout(false);
            this.grpFicheEnfant.PerformLayout();
            this.pnlEnfants.ResumeLayout(false);
            this.grpChampsPersos.ResumeLayout(false);
            this.pnlIdentite.ResumeLayout(false);
            this.pnlIdentite.PerformLayout();
            this.pnlConfirm.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImageInactive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSmall)).EndInit();
            this.pnlError.ResumeLayout(false);
            this.pnlAcceptCnil.ResumeLayout(false);
            this.advancedPanel3.ResumeLayout(false);
            this.advancedPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEnter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAcceptCnil)).EndInit();
            this.advancedPanel2.ResumeLayout(false);
            this.advancedPanel2.PerformLayout();
            this.pnlCivilite.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtPrenom;
        private System.Windows.Forms.TextBox txtNom;
        private System.Windows.Forms.TextBox txtNaissance;
        private System.Windows.Forms.TextBox txtNeLeEnfant;
        private System.Windows.Forms.TextBox txtAdresse;
        private System.Windows.Forms.TextBox txtAdresseSuite;
        private System.Windows.Forms.TextBox txtCodePostal;
        private System.Windows.Forms.TextBox txtMail;
        private System.Windows.Forms.TextBox txtPortable;
        private System.Windows.Forms.TextBox txtPortableConfirm;
        private System.Windows.Forms.TextBox txtPrenomEnfant;
        private System.Windows.Forms.ComboBox cboVille;
        private const int CB_WIDTH = 200;
        private const int CB_HEIGHT = 60;
        private const string BT_COMMAND_SAVE_TEXT = "ENREGISTREZ VOTRE PROFIL";
        private const string BT_COMMAND_NEW_TEXT = "CREEZ VOTRE PROFIL";

        private enum TxtPwdCause { Statut, Quit }

        private BeltaRo.csConfiguration _conf;
        private BeltaRo.User _user;
        private BeltaRo.Client _client;
        /// <summary>
        /// the last active insert zone
        /// </summary>
        private System.Windows.Forms.Control _active_control;
        /// <summary>
        /// Time of the last interraction with the control
        /// </summary>
        private DateTime _dt_active;
        private BeltaRo.Fenetres _fenetre;
        /// <summary>
        /// En mode trop petit, permet de sortir
        /// </summary>
        private bool _quit;
        /// <summary>
        /// The error class
        /// </summary>
        private BeltaRo.Error _error = new BeltaRo.Error("Errors", BeltaRo.TypeWritingLogAndError.Write);
        private bool _must_inactive = true;
        /// <summary>
        /// Le formulaire est appelé de quelle façon
        /// </summary>
        public FormCallSaisieCnil FormFrom = FormCallSaisieCnil.SaisieBorne;
        /// <summary>
        /// L'événement ne doit pas se dérouler
        /// </summary>
        private bool _no_event = false;
        private ControleClavierAlphaSpace.ControleClavierAlpha ctlClavier;
        private System.Windows.Forms.GroupBox grpIdentity;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblPrenomLib;
        private System.Windows.Forms.Label lblNomLib;
        private System.Windows.Forms.RadioButton rdbCivMme;
        private System.Windows.Forms.RadioButton rdbCivMlle;
        private System.Windows.Forms.RadioButton rdbCivMr;
        private System.Windows.Forms.Label lblFormatDateNaissance;
        private System.Windows.Forms.GroupBox grpContact;
        private System.Windows.Forms.Label lblAdresse;
        private System.Windows.Forms.Label lblAdresseSuite;
        private System.Windows.Forms.Label lblCodePostal;
        private System.Windows.Forms.Label lblVille;
        private System.Windows.Forms.Label lblPortable;
        private System.Windows.Forms.Label lblMail;
        private System.Windows.Forms.Timer tmrInactive;
        private System.Windows.Forms.Timer tmrMessages;
        private System.Windows.Forms.Panel pnlError;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Panel pnlConfirm;
        private System.Windows.Forms.Label lblConfirm;
        private System.Windows.Forms.Timer tmrTopMost;
        private System.Windows.Forms.Label lblTitreError;
        private System.Windows.Forms.Panel pnlInactive;
        private System.Windows.Forms.TextBox txtBadge;
        private System.Windows.Forms.PictureBox picLogoSmall;
        private System.Windows.Forms.Label lblPortableConfirm;
        private System.Windows.Forms.Label lblInformation;
        private System.Windows.Forms.Timer tmrCibBlink;
        private System.Windows.Forms.Panel pnlCont;
        private System.Windows.Forms.Label lblExit0;
        private System.Windows.Forms.Label lblExit1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdbGarcon;
        private System.Windows.Forms.RadioButton rdbFille;
        private System.Windows.Forms.GroupBox grpPortable;
        private AdvancedControls.AvancedTextBox AdtxtPrenom;
        private AdvancedControls.AvancedTextBox AdtxtNom;
        private AdvancedControls.AvancedTextBox AdtxtNaissance;
        private AdvancedControls.AvancedTextBox AdtxtNeLeEnfant;
        private AdvancedControls.AvancedTextBox AdtxtAdresse;
        private AdvancedControls.AvancedTextBox AdtxtAdresseSuite;
        private AdvancedControls.AvancedTextBox AdtxtCodePostal;
        private AdvancedControls.AvancedTextBox AdtxtMail;
        private AdvancedControls.AvancedTextBox AdtxtPrenomEnfant;
        private AdvancedControls.AvancedComboBox AdcboVille;
        private AdvancedControls.AdvancedPanel pnlCivilite;
        private AdvancedControls.RoundedButton btCivMr;
        private AdvancedControls.RoundedButton btCivMlle;
        private AdvancedControls.RoundedButton btCivMmme;
        /// <summary>
        /// Construire la cellule de saisie des enfants
        /// </summary>
        private void AjouterEnfant()
        {
            txtPrenomEnfant.Focus();
            int x = Enfants.Count;
            if (x >= 4) return;
            if(txtPrenomEnfant.Text.Trim() == "")
            {
                _fenetre.ShowMessage("Veuillez renseigner correctement le nom et la date de naissance de l'enfant.", "ATTENTION",
                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtPrenomEnfant.Focus();
                return;
            }
            if (txtNeLeEnfant.Text.Trim() == "")
            {
                _fenetre.ShowMessage("Veuillez renseigner correctement le nom et la date de naissance de l'enfant.", "ATTENTION",
                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtNeLeEnfant.Text = "";
                txtNeLeEnfant.Focus();
                return;
            }
            string date = txtNeLeEnfant.Text;
            if (date.Length == 8)
            {
                date = date.Insert(2, "/");
                date = date.Insert(5, "/");
            }
            if (date.Trim() != "")
            {
                DateTime dt;
                if (!DateTime.TryParse(date, out dt))
                {
                    _fenetre.ShowMessage("La date de naissance n'est pas correctement renseignée. Entrez le jour le mois et l'année complète sans séparateur.", "ATTENTION",
                          MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtNeLeEnfant.Text = "";
                    txtNeLeEnfant.Focus();
                    return;
                }

            }
            if (!rdbFille.Checked && !rdbGarcon.Checked)
            {
                _fenetre.ShowMessage("Veuillez indiquer si l'enfant est une fille ou un garçon.", "ATTENTION",
                      MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Enfant enf = new Enfant();
            enf.Prenom = (Label)pnlEnfants.Controls["lblEnfant_" + x.ToString()];
            enf.NeLe = (Label)pnlEnfants.Controls["lblNele_" + x.ToString()];
            enf.Remove = (Button)pnlEnfants.Controls["btEnfant_" + x.ToString()];
            enf.Prenom.Text = txtPrenomEnfant.Text;
            enf.Prenom.Tag = rdbFille.Checked.ToString();
            enf.NeLe.Text = date;
            // Quelle fidelité associer à ce client ?
            GetFideliteEnfant(enf);

            enf.Prenom.Visible = true;
            enf.NeLe.Visible = true;
            enf.Remove.Visible = true;

            Enfants.Add(enf);
            if (x == 3) btAjouter.Visible = false;
            // Clear datas
            txtPrenomEnfant.Text = "";
            txtNeLeEnfant.Text = "";
            rdbFille.Checked = rdbGarcon.Checked = false;
            ctlClavier.Value = "";
        }
        private void RemoveEnfant(Button btRemove)
        {
            int x = int.Parse(btRemove.Name.Substring(9, 1));
            List<Enfant> lstEnfants = new List<Enfant>();
            if (Enfants.Count > x)
            {
                Enfant enf_removed = Enfants[x];
                Enfants.Remove(enf_removed);
                x = 0;
                foreach (Enfant enf in Enfants)
                {
                    Enfant newenf = new Enfant();
                    newenf.Prenom = (Label)pnlEnfants.Controls["lblEnfant_" + x.ToString()];
                    newenf.NeLe = (Label)pnlEnfants.Controls["lblNele_" + x.ToString()];
                    newenf.Remove = (Button)pnlEnfants.Controls["btEnfant_" + x.ToString()];
                    newenf.Prenom.Text = enf.Prenom.Text;
                    newenf.Prenom.Tag = enf.Prenom.Tag;
                    newenf.NeLe.Text = enf.NeLe.Text;
                    newenf.Fid = enf.Fid;
                    newenf.Age = enf.Age;
                    lstEnfants.Add(newenf);
                    x++;
                }
            }
            for (int i = lstEnfants.Count; i < 4; i++)
            {
                ((Label)pnlEnfants.Controls["lblEnfant_" + i.ToString()]).Visible = false;
                ((Label)pnlEnfants.Controls["lblNele_" + i.ToString()]).Visible = false;
                ((Button)pnlEnfants.Controls["btEnfant_" + i.ToString()]).Visible = false;
            }
            Enfants = lstEnfants;
            if(Enfants.Count < 4) btAjouter.Visible = true;
        }
        /// <summary>
        /// Obtenir la chaine de texte pour toutes les insertions
        /// </summary>
        /// <param name="strInsert">texte d'insert</param>
        /// <param name="strValues">texte des values</param>
        private void GetSqlText(Control Ctrl, ref string strInsert, ref string strValues)
        {
            try
            {
                if (!strInsert.StartsWith("SET")) return;

                foreach (Control c in Ctrl.Controls)
                {
                    if (!c.Visible) continue;

                    if (c.HasChildren && !(c is AdvancedControls.AvancedTextBox)) GetSqlText(c, ref strInsert, ref strValues);
                    if (c.Tag == null || c.Tag.ToString().Trim() == "")
                    {
                        continue;
                    }
                    string sType = c.Tag.ToString();
                    string val = "";
                    // Get the Sql text with correct sql quote caracters is textboz and combobox
                    if (sType == "ville_cli") val = "";
                    if (c is AdvancedControls.AvancedTextBox || c is TextBox || c == cboVille || c is MaskedTextBox)
                    {
                        val = BeltaRo.mySession.Cbdd.SqlText(c.Text.Trim());
                    }
                    if (c == rdbCivMr && rdbCivMr.Checked)
                    {
                        sType += ", sexe_cli";
                        val = "2, 'M'";
                    }
                    if (c == rdbCivMlle && rdbCivMlle.Checked)
                    {
                        sType += ", sexe_cli";
                        val = "1, 'F'";
                    }
                    if (c == rdbCivMme && rdbCivMme.Checked)
                    {
                        sType += ", sexe_cli";
                        val = "3, 'F'";
                    }

                    if (c == txtNaissance && txtNaissance.Text.Trim() == "/  /")
                    {
                        continue;
                    }
                    if (val == "" || val == BeltaRo.mySession.Cbdd.SqlText("")) continue;

                    strInsert += sType + ", ";
                    strValues += val + ", ";
                }
            }
            catch (Exception ex)
            {
                strInsert = "Erreur à l'enregistrement : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex);
            }
        }

        /// <summary>
        /// Vérifier s'il existe déjà une fiche avec ce nom prénom
        /// </summary>
        private bool ExistClient()
        {
            try
            {
                string sSql = "SELECT id_cli FROM Clients WHERE UPPER (nom_cli) = " + BeltaRo.mySession.Cbdd.SqlText(txtNom.Text.ToUpper()) + " AND UPPER (prenom_cli) = " + BeltaRo.mySession.Cbdd.SqlText(txtPrenom.Text.ToUpper());
                if (!BeltaRo.mySession.Cbdd.ExistRow(sSql)) return false;
                return ShowMessage("Enregistrement", "Une fiche avec le même nom et le même prénom existe déjà !" + Environment.NewLine + Environment.NewLine + "Voulez-vous le créer quand même ?", MessageBoxButtons.YesNo) != DialogResult.Yes;
            }
            catch (Exception ex)
            {
                _error.WriteError(Name + "GetSqlText", ex, false);
                ShowErrorMessage("Attention", "Erreur ExistClient : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex));
                return false;
            }
        }

        private bool CheckChampsObligatoires()
        {
            string mes = "";
            Control ctrFocus = null;
            if (txtMail.Text == "" && _local_conf.CmpOblMail)
            {
                mes = "L'adresse mail est obligatoire, veuillez la renseigner";
                ctrFocus = txtMail;
            }
            if (txtNaissance.Text == "" && _local_conf.CmpOblNaissance)
            {
                mes = "La date de naissance est obligatoire, veiuillez la renseigner";
                ctrFocus = txtNaissance;
            }
            if (txtPortable.Text == "" && _local_conf.CmpOblPortable)
            {
                mes = "Le numéro de portable est obligatoire, veuillez le renseigner";
                ctrFocus = txtPortable;
            }
            if (_local_conf.CmpOblAdresse)
            {
                if (cboVille.Text == "")
                {
                    mes = "La ville est obligatoire, veuillez la renseigner";
                    ctrFocus = cboVille;
                }
                if (txtCodePostal.Text == "")
                {
                    mes = "Le code postal est obligatoire, veuillez le renseigner";
                    ctrFocus = txtCodePostal;
                }
                if (txtAdresse.Text == "" && txtAdresseSuite.Text == "")
                {
                    mes = "L'adresse est obligatoire, veuillez la renseigner";
                    ctrFocus = txtAdresse;
                }
            }
            if (txtPrenom.Text == "")
            {
                mes = "Le prénom est obligatoire, veuillez le renseigner";
                ctrFocus = txtPrenom;
            }
            if (txtNom.Text == "")
            {
                mes = "Le nom est obligatoire, veuillez le renseigner";
                ctrFocus = txtNom;
            }
            if (!rdbCivMr.Checked && !rdbCivMlle.Checked && !rdbCivMme.Checked)
            {
                ctrFocus = rdbCivMr;
                mes = "La civilité doit être renseignée.";
            }
            if (mes == "") return true;
            ShowMessage("Attention", mes, MessageBoxButtons.OK);
            ctrFocus.Focus();
            return false;
        }

        private bool AcceptCnil()
        {
            SetEnabledProperties(false);
            pnlAcceptCnil.Parent.Enabled = true;
            _fenetre.SetEnabledProperty(pnlAcceptCnil, true);
            pnlAcceptCnil.Visible = true;
            picAcceptCnil.Image = null;
            picEnter.Visible = false;
            _must_inactive = false;
            return true;
        }

        private void SaveRecord()
        {
            Refresh();
            Application.DoEvents();
            if (!CheckChampsObligatoires()) return;
            if (!CheckValide(true)) return;
            if (ExistClient()) return;
            if (!AcceptCnil()) return;
        }

        /// <summary>
        /// Associer une fidélité à cet enfant s'il l'est!
        /// </summary>
        private void GetFideliteEnfant(Enfant enf)
        {
            try
            {
                enf.Fid = BeltaRo.mySession.AllFidelites[0];
                // Fidélité associée à l'enfant
                if (!BeltaRo.mySession.Conf.IsMultiFidelisation)
                {
                    return;
                }
                DateTime dt = new DateTime(1900, 1, 1);
                if (!DateTime.TryParse(enf.NeLe.Text, out dt)) throw new Exception("Problème sur la date de naissance de l'enfant '" + enf.Prenom.Text);
                int an;
                if (!int.TryParse(enf.NeLe.Text.Substring(6, 4), out an)) return;
                enf.Age = DateTime.Now.Year - an;
                foreach (OneFidelite of in BeltaRo.mySession.AllFidelites)
                {
                    if (enf.Age >= of.AgeMinimal && enf.Age <= of.AgeMaximal)
                    {
                        enf.Fid = of;
                        return;
                    }
                }
            }
            catch (Exception err)
            {
                _fenetre.ShowMessage(mySession.Error.GetFullErrorMessage(err), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Ecrire les fiches enfants
        /// </summary>
        private void WriteFichesEnfants(Client client)
        {
            try
            {
                client.InitClient(false);
                // d'abord effaçer tous les enfants associés à ce parent
                string sSql = "DELETE FROM IdsParentsEnfants WHERE IdParent = " + client.Code.ToString();
                BeltaRo.mySession.Cbdd.ExecuteNonQuery(sSql);
                foreach (Enfant enf in Enfants)
                {
                    sSql = "SET DATEFORMAT dmy;" + "INSERT INTO CLients (creation_cli, nom_cli, prenom_cli, adresse_cli, adresse_2_cli, cp_cli, ville_cli, naissance_cli, TypeFidel_cli, sexe_cli, civilite_cli) " +
                    "VALUES (" +
                        BeltaRo.mySession.Cbdd.SqlText(DateTime.Now.ToShortDateString()) + ", " +
                        BeltaRo.mySession.Cbdd.SqlText(txtNom.Text) + ", " +
                        BeltaRo.mySession.Cbdd.SqlText(enf.Prenom.Text) + ", " +
                        BeltaRo.mySession.Cbdd.SqlText(txtAdresse.Text) + ", " +
                        BeltaRo.mySession.Cbdd.SqlText(txtAdresseSuite.Text) + ", " +
                        BeltaRo.mySession.Cbdd.SqlText(txtCodePostal.Text) + ", " +
                        BeltaRo.mySession.Cbdd.SqlText(cboVille.Text) + ", " +
                        BeltaRo.mySession.Cbdd.SqlText(enf.NeLe.Text) + ", " +
                        BeltaRo.mySession.Cbdd.SqlText(enf.Fid.TypeFidel) + ", " +
                        (enf.Prenom.Tag.ToString() == "True" ? "'F'" : "'M'") + ", " + // Fille ou garcon
                        (enf.Prenom.Tag.ToString() == "True" ? "1" : "2") + ")"; // Civilité
                    sSql += "SELECT @@IDENTITY";

                    SqlCommand cmd = new SqlCommand(sSql);
                    DataTable dt = BeltaRo.mySession.Cbdd.GetDataTableFromCommand(cmd);
                    string id_cli = dt.Rows[0][0].ToString();
                    if (enf.Fid.ChampAssocie != "")
                    {
                        // Associer la fidélité à la carte de l'enfant
                        sSql = "UPDATE Clients SET " + enf.Fid.ChampAssocie + " = 1 WHERE id_cli = " + id_cli;
                        BeltaRo.mySession.Cbdd.ExecuteNonQuery(sSql);
                    }
                    sSql = "INSERT INTO IdsParentsEnfants VALUES (" + client.Code + ", " + id_cli + ")";
                    BeltaRo.mySession.Cbdd.ExecuteNonQuery(sSql);
                }
            }
            catch (Exception ex)
            {
                _fenetre.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }
        /// <summary>
        /// Ecrire la fiche client
        /// </summary>
        /// <returns></returns>
        private bool WriteClient()
        {
            try
            {
                txtNom.Focus();
                _client = null;

                int i = 0;
                int.TryParse(txtPortable.Text, out i);
                if (i > 0)
                {
                    txtPortable.Text = i.ToString();
                    if (int.TryParse(txtPortableConfirm.Text, out i)) txtPortableConfirm.Text = i.ToString();
                }
                string sTexteInsert = "SET DATEFORMAT dmy;" + "INSERT INTO Clients (";
                string sValues = "";
                GetSqlText(this, ref sTexteInsert, ref sValues);
                if (!sTexteInsert.StartsWith("SET"))
                {
                    ShowMessage("Attention", sTexteInsert, MessageBoxButtons.OK);
                    return false;
                }
                if (sTexteInsert.EndsWith(", ")) sTexteInsert = sTexteInsert.Substring(0, sTexteInsert.Length - 2);
                if (sValues.EndsWith(", ")) sValues = sValues.Substring(0, sValues.Length - 2);

                SqlCommand cmd = new SqlCommand();
                SqlParameter sqlParam = null;

                string sMaintenant = BeltaRo.mySession.Cbdd.SqlText(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                // colonne date de création
                sTexteInsert += ", creation_cli";
                sValues += ", " + sMaintenant;

                sTexteInsert += ", maj_cli";
                sValues += ", " + BeltaRo.mySession.Cbdd.SqlText(new DateTime(1900, 1, 1).ToShortDateString() + " " + new DateTime(1900, 1, 1).ToShortTimeString());

                sTexteInsert += ", derniere_visite_cli";
                sValues += ", " + sMaintenant;

                sTexteInsert += ", pays_cli";
                sValues += ", 1";

                if (mySession.AllFidelites.Count > 1)
                {
                    // colonne fidélité
                    sTexteInsert += ", TypeFidel_cli";
                    sValues += ", " + BeltaRo.mySession.Cbdd.SqlText("");
                }

                // colonne établissement
                if (_conf.Poste != "")
                {
                    sTexteInsert += ", etablissement_cli";
                    sValues += ", " + BeltaRo.mySession.Cbdd.SqlText(_conf.Poste);
                }
                Refresh();
                Application.DoEvents();

                string sSql = sTexteInsert + ") VALUES (" + sValues + ");" + Environment.NewLine;
                sSql += "SELECT @@IDENTITY";
                cmd = new SqlCommand(sSql);
                if (sqlParam != null) cmd.Parameters.Add(sqlParam);

                DataTable dt = BeltaRo.mySession.Cbdd.GetDataTableFromCommand(cmd);
                if (dt == null) throw new Exception("Erreur à la création de la fiche");
                string id_cli = dt.Rows[0][0].ToString();
                _client = new Client(int.Parse(id_cli), true);
                return true;
            }
            catch (Exception ex)
            {
                _error.WriteError(Name + "SaveRecord", ex, false);
                _fenetre.ShowMessage("Erreur à l'enregistrement de la fiche : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            finally
            {
                this.Enabled = true;
            }
        }

        private void ValideForm()
        {
            try
            {
                tmrInactive.Enabled = false;
                pnlAcceptCnil.Visible = false;
                SetEnabledProperties(true);
                _active_control.Focus();
                if (picAcceptCnil.Image == null) return;
                picAcceptCnil.Image = null;
                picEnter.Visible = false;
                Refresh();
                Application.DoEvents();
                if (!WriteClient()) return;
                // Associer les enfants à cet user
                if (Enfants.Count > 0) WriteFichesEnfants(_client);
                // set les champs persos 
                if (ctlChampsPersos.Visible)
                    ctlChampsPersos.SaveChampsPersos(_client);
                // remove the created kids
                for (int x = 0; x < 4; x++) RemoveEnfant((Button)pnlEnfants.Controls["btEnfant_" + x.ToString()]);
                if (FormFrom == FormCallSaisieCnil.SaisieBorne)
                {
                    string txt = "";
                    if (!BeltaRo.mySession.ParamsCommuns.CollecteDonnee)
                    {
                        txt = "Vous êtes enregistré." + Environment.NewLine + Environment.NewLine + "Vous pouvez aller chercher votre badge à la caisse.";
                    }
                    else
                        txt = "Vous êtes enregistré.";
                    ShowEnregistredMessage(txt);
                    return;
                }
                if (FormFrom == FormCallSaisieCnil.Caisse)
                {
                    ControleAskBadge.ControleAskBadge ctlAskBadge = new ControleAskBadge.ControleAskBadge();
                    ctlAskBadge.AskCodeBadge(_client, ControleAskBadge.FrmAskBarCode.ShowFidelites.No);
                    Close();
                }
                if (FormFrom == FormCallSaisieCnil.Administration) Close();

            }
            catch (Exception exe)
            {
                _fenetre.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(exe), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                tmrInactive.Enabled = true;
            }
        }

        /// <summary>
        /// Check if portable phone number is valid
        /// </summary>
        /// <returns></returns>
        public string CheckPortable()
        {
            if (txtPortable.Text != "")
            {
                if (txtPortable.Text.Length < 9 || txtPortable.Text.Length > 10)
                {
                    return "Le numéro de portable est mal renseigné.";
                }
                if (!txtPortable.Text.StartsWith("6") && !txtPortable.Text.StartsWith("7") && !txtPortable.Text.StartsWith("06") && !txtPortable.Text.StartsWith("07"))
                {
                    return "Le numéro de portable dot commencer par 6 ou 7.";
                }
                int i = 0;
                if (!int.TryParse(txtPortable.Text, out i))
                {
                    return "Le numéro de portable est mal renseigné";
                }
            }
            if (txtPortableConfirm.Text != txtPortable.Text)
            {
                return "La confirmation du portable ne correspond pas au numéro.";
            }
            return "";

        }
        /// <summary>
        /// Check that all datas are correct
        /// </summary>
        /// <param name="DisplayMessage"></param>
        /// <returns></returns>
        private bool CheckValide(bool DisplayMessage = false)
        {
            try
            {
                string txtReturn = "";
                Control ctrlFoc = null;
                if (txtNaissance.Text.Trim() != "")
                {
                    DateTime dt;
                    if (!DateTime.TryParse(txtNaissance.Text, out dt))
                    {
                        ctrlFoc = txtNaissance;
                        txtReturn = "La date de naissance n'est pas correctement renseignée. Entrez le jour le mois et l'année complète sans séparateur";
                    }
                }
                if (txtCodePostal.Text != "")
                {
                    // Check code postal is correct
                    int i;

                    if (txtCodePostal.Text.Length != 5 || !int.TryParse(txtCodePostal.Text, out i))
                    {
                        ctrlFoc = txtCodePostal;
                        txtReturn = "Le code postal n'est pas correctement renseigné.";
                    }
                    if (txtAdresse.Text == "" || cboVille.Text == "")
                    {
                        ctrlFoc = txtAdresse;
                        txtReturn = "L'adresse postale n'est pas correctement renseignée.";
                    }
                }
                if (txtAdresse.Text != "")
                {
                    if (cboVille.Text == "" || txtCodePostal.Text == "")
                    {
                        ctrlFoc = txtAdresse;
                        txtReturn = "L'adresse postale n'est pas correctement renseignée.";
                    }
                }
                if (cboVille.Text != "" || txtCodePostal.Text != "")
                {
                    if (txtAdresse.Text == "" || txtCodePostal.Text == "")
                    {
                        ctrlFoc = txtAdresse;
                        txtReturn = "L'adresse postale n'est pas correctement renseignée.";
                    }
                }
                if (txtMail.Text != "")
                {
                    int i = txtMail.Text.IndexOf("@");
                    int j = txtMail.Text.LastIndexOf(".");
                    if (!(i != -1 && j != -1) || i > j)
                    {
                        ctrlFoc = txtMail;
                        txtReturn = "L'adresse mail n'est pas correctement renseignée.";
                    }
                }
                if (txtReturn == "")
                {
                    txtReturn = CheckPortable();
                    if (txtReturn != "")
                    {
                        ctrlFoc = txtPortable;
                    }
                }
                if (txtReturn != "" & DisplayMessage)
                {
                    ShowMessage("Attention", txtReturn, MessageBoxButtons.OK);
                    if (ctrlFoc == txtNaissance) txtNaissance.Text = "";
                    _active_control = ctrlFoc;
                    _active_control.Focus();
                    return false;
                }
                // Verifier aussi que le reste des adresses est OK
                if ((txtAdresse.Text != "" || txtAdresseSuite.Text != "" || txtCodePostal.Text != "") || cboVille.Text != "")
                {
                    if ((txtAdresse.Text == "" || txtCodePostal.Text == "") || cboVille.Text == "")
                    {
                        ctrlFoc = txtAdresse;
                        txtReturn = "L'adresse postale n'est pas correctement renseignée.";
                        if (DisplayMessage)
                        {
                            _active_control = ctrlFoc;
                            ShowMessage("Attention", txtReturn, MessageBoxButtons.OK);
                            _active_control.Focus();
                        }
                    }
                }


                return txtReturn == "";
            }
            catch (Exception ex)
            {
                _error.WriteError(Name + "GetSqlText", ex, false);
                ShowErrorMessage("Attention", "Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex));
                return false;
            }
        }
        /// <summary>
        /// Load the cbo VIlle with Code Postal
        /// </summary>
        private void LoadCboVille()
        {
            try
            {
                _no_event = true;
                cboVille.DataSource = null;
                cboVille.Text = "";
                string cp = txtCodePostal.Text;
                if (cp.StartsWith("0")) cp = cp.Substring(1); // first zero is never in table
                SqlCommand cmd = new SqlCommand("SELECT Ville from CodePostaux WHERE CodePostal = @cp");
                cmd.Parameters.AddWithValue("@cp", cp);
                DataTable dt = BeltaRo.mySession.Cbdd.GetDataTableFromCommand(cmd);
                if (dt == null) return;
                if (dt.Rows.Count == 0) return;
                cboVille.DataSource = dt;
                cboVille.DisplayMember = cboVille.ValueMember = "Ville";
                cboVille.SelectedIndex = -1;
                cboVille.DroppedDown = true;
                cboVille.Focus();
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                _error.WriteError("Form1.LoadCboVille", ex, false);
            }
            finally
            {
                _no_event = false;
            }

        }

        private FrmWebcam _frm_webcam = null;
        private bool _photo_active = true;

        private void ShootPhoto()
        {
            if (_frm_webcam == null) return;
            try
            {
                TopMost = false;
                SetEnabledProperties(false);
                _frm_webcam.Show();
            }
            catch (Exception ex)
            {
                _fenetre.ShowMessage("Erreur ShootPhoto : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private string GetAgeClient()
        {
            if (txtNaissance.Text.Length < 10) return "";
            int an;
            if (!int.TryParse(txtNaissance.Text.Substring(6, 4), out an)) return "";
            int age = DateTime.Now.Year - an;
            return (age == 0 ? "" : age.ToString());
        }

        private bool _has_champ_persos = false;
        private csLocalConf _local_conf = new csLocalConf();
        private class csLocalConf
        {
            public bool CmpOblAdresse = false;
            public bool CmpOblNaissance = false;
            public bool CmpOblFete = false;
            public bool CmpOblPortable = false;
            public bool CmpOblMail = false;
            public csLocalConf()
            {
                CmpOblAdresse = BeltaRo.mySession.ParamsCommuns.GetValueFromParamCommun("cmpobl_adresse", "") == "1";
                CmpOblNaissance = BeltaRo.mySession.ParamsCommuns.GetValueFromParamCommun("cmpobl_naissance", "") == "1";
                CmpOblFete = BeltaRo.mySession.ParamsCommuns.GetValueFromParamCommun("cmpobl_fete", "") == "1";
                CmpOblPortable = BeltaRo.mySession.ParamsCommuns.GetValueFromParamCommun("cmpobl_gsm", "") == "1";
                CmpOblMail = BeltaRo.mySession.ParamsCommuns.GetValueFromParamCommun("cmpobl_mail", "") == "1";
            }
        }


        #region ENFANTS
        private class Enfant
        {
            public Label Prenom;
            public Label NeLe;
            public Button Remove;
            public int Age;
            public OneFidelite Fid;
        }
        private List<Enfant> Enfants = new List<Enfant>();
        private System.Windows.Forms.Panel pnlIdentite;
        private ControleChampsPersos.ControleChampsPersos ctlChampsPersos;
        private System.Windows.Forms.PictureBox picImageInactive;
        private AdvancedControls.RoundedButton btAjouter;
        private System.Windows.Forms.GroupBox grpFicheEnfant;
        private System.Windows.Forms.Label lglAgeEnfant;
        private System.Windows.Forms.Label lblFormatAgeEnfant;
        private System.Windows.Forms.Label lblPrenomEnfant;
        private System.Windows.Forms.Panel pnlEnfants;
        private System.Windows.Forms.Button btEnfant_0;
        private System.Windows.Forms.GroupBox grpChampsPersos;
        private System.Windows.Forms.Label lblNele_0;
        private System.Windows.Forms.Label lblEnfant_0;
        private System.Windows.Forms.Label lblNele_3;
        private System.Windows.Forms.Label lblEnfant_3;
        private System.Windows.Forms.Label lblNele_2;
        private System.Windows.Forms.Label lblEnfant_2;
        private System.Windows.Forms.Label lblNele_1;
        private System.Windows.Forms.Label lblEnfant_1;
        private System.Windows.Forms.Button btEnfant_3;
        private System.Windows.Forms.Button btEnfant_2;
        private System.Windows.Forms.Button btEnfant_1;

        #endregion

        public FrmSaisieCnil(FormCallSaisieCnil FormFrom)
        {
            InitializeComponent();
            _conf = BeltaRo.mySession.Conf;
            this.FormFrom = FormFrom;
            _user = BeltaRo.mySession.User;
            _photo_active = _conf.PrendrePhoto;
            lblExit0.BorderStyle = lblExit1.BorderStyle = BorderStyle.None;
            lblExit0.Size = lblExit1.Size = new Size(80, 80);
            lblExit0.BackColor = lblExit1.BackColor = Color.Transparent;
        }

        private void SetImagesFond()
        {
            string fo = Application.StartupPath + "\\" + BeltaRo.mySession.Conf.LocalSettings.GetParameter("tactile_fond_ecran", "");
            if (System.IO.File.Exists(fo)) this.BackgroundImage = Image.FromFile(fo);
            fo = Application.StartupPath + "\\" + BeltaRo.mySession.Conf.LocalSettings.GetParameter("tactile_ecran_veille", "");
            if (System.IO.File.Exists(fo))
            {
                pnlInactive.BackColor = Color.Black;
                picImageInactive.Visible = false;
                pnlInactive.BackgroundImage = Image.FromFile(fo);
            }
            fo = Application.StartupPath + "\\" + BeltaRo.mySession.Conf.LocalSettings.GetParameter("tactile_ecran_confirme", "");
            if (System.IO.File.Exists(fo)) pnlConfirm.BackgroundImage = Image.FromFile(fo);

            fo = Application.StartupPath + "\\" + BeltaRo.mySession.Conf.LocalSettings.GetParameter("tactile_ecran_alerte", "");
            if (System.IO.File.Exists(fo)) pnlError.BackgroundImage = Image.FromFile(fo);


        }



        /// <summary>
        /// Set le fond d'écran par défaut
        /// </summary>
        /// <param name="frm"></param>
        private void LoadFondEcranTactile(System.Windows.Forms.Form frm)
        {
            try
            {
                if (_conf.ConfTactile.FondEcran != "")
                {
                    string FileBackRound = Application.StartupPath + "\\" + _conf.ConfTactile.FondEcran;
                    if (!System.IO.File.Exists(FileBackRound)) return;
                    frm.BackgroundImage = Image.FromFile(FileBackRound);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Impossible de charger le fond d'écran tactile", ex);
            }
        }


        private void ShowErrorMessage(string Titre, string message)
        {
            lblTitreError.Text = Titre;
            lblError.Text = message;
            pnlError.Visible = true;
            tmrMessages.Start();
            this.Enabled = false;
        }
        private void ShowEnregistredMessage(string message)
        {
            lblConfirm.Text = message;
            pnlConfirm.Visible = true;
            tmrMessages.Start();
            tmrMessages.Tag = "ShowEnregistredMessage";
            _fenetre.SetEnabledProperty(pnlCont, false);
        }

        /// <summary>
        /// Le message est affiché et le formulaire cesse de fonctionner
        /// </summary>
        /// <param name="message">Message utilisateur</param>
        private DialogResult ShowMessage(string Titre, string message, MessageBoxButtons Buttons = MessageBoxButtons.YesNo)
        {
            bool already = btSave.Enabled;


            TopMost = false;
            tmrInactive.Enabled = false;
            tmrTopMost.Enabled = false;

            if (!pnlInactive.Visible) SetEnabledProperties(false);

            DialogResult res = _fenetre.ShowMessage(message, Titre, Buttons, MessageBoxIcon.Asterisk);


            if (!pnlInactive.Visible) SetEnabledProperties(true);
            btSave.Enabled = already;
            tmrTopMost.Enabled = true;
            tmrInactive.Enabled = true;
            _dt_active = DateTime.Now;
            if (_active_control != null) _active_control.Focus();
            return res;
        }

        private void SetModeInactive()
        {
            if (FormFrom == FormCallSaisieCnil.Administration)
            {
                Close();
                return;
            }
            _quit = false;
            _client = null; // plus de client actif pour le moment
            pnlCivilite.Visible = false; // besoin de ça car il apparaît sans doute à cause du timer
            pnlInactive.Enabled = true;
            pnlInactive.Visible = true; // qui était caché avant
            pnlInactive.BringToFront(); // avec l'effet masquer les titres....
            tmrInactive.Enabled = true;
            ClearControls(this);
            Enfants.Clear();
            RemoveEnfant(btEnfant_0);
            txtBadge.Focus();
        }

        private void SetVisibiliteProperties(bool Visible)
        {
            foreach (Control c in pnlCont.Controls)
            {
                if (c != pnlCivilite && c != btReset && c != pnlConfirm && c != pnlError)
                    c.Visible = Visible;
            }
            if (Visible)
            {
                btReset.Location = new Point(911, 416);
                if (mySession.Conf.FicheClientCaisse1024) btReset.Location = new Point(btSave.Left - btReset.Width - 20, btSave.Top + btSave.Height - btReset.Height);
            }
            else
            {
                int CtrlLeft = pnlCivilite.Left + (pnlCivilite.Width - btReset.Width) / 2;
                int CtrlTop = pnlCivilite.Top + pnlCivilite.Height + 10;
                btReset.Location = new Point(CtrlLeft, CtrlTop);
            }
            if (Visible)
            {
                grpFicheEnfant.Visible = mySession.ParamsCommuns.FicheEnfant;
                grpChampsPersos.Visible = _has_champ_persos;
            }
        }

        /// <summary>
        /// L'ensemble des control de l'écran peuvent être modifiés
        /// </summary>
        /// <param name="Enabled"></param>
        private void SetEnabledProperties(bool Enabled)
        {
            _fenetre.SetEnabledProperty(this, Enabled);
        }

        /// <summary>
        /// Ecran en mode saisie
        /// </summary>
        private void SetModeActive()
        {
            _quit = false;
            _dt_active = DateTime.Now;
            pnlInactive.Visible = false;
            tmrInactive.Interval = BeltaRo.mySession.Conf.ConfTactile.Temporisation * 1000;
            tmrInactive.Enabled = true;
            _fenetre.SetEnabledProperty(pnlCivilite, true);
            pnlCivilite.Visible = true;
            pnlInactive.Enabled = true;
            btReset.Enabled = true;
            pnlCont.Enabled = true;
            pnlCont.Visible = true;
            bool b = btSave.Enabled;
            _active_control = txtNom;
            SetVisibiliteProperties(false);
            txtPrenom.Focus();
        }

        private void ClearControls(Control Ctrl)
        {
            foreach (Control c in Ctrl.Controls)
            {
                if (c.HasChildren) ClearControls(c);

                if (c is TextBox) c.Text = "";
                if (c is RadioButton) ((RadioButton)c).Checked = false;
                if (c == cboVille)
                {
                    try
                    {
                        cboVille.Text = "";
                        cboVille.DataSource = null;
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Format the date in field with format 99/99/9999
        /// </summary>
        /// <param name="sender">control is txtDateNaissance or txtFete</param>
        /// <param name="Format">True = 99/99/9999 false= 99999999</param>
        private void SetFormatedDate(TextBox sender, bool Format)
        {
            try
            {
                if (sender.Text.Length == 8 & Format)
                {
                    sender.MaxLength = 10;
                    sender.Text = _active_control.Text.Substring(0, 2)
                        + "/" + _active_control.Text.Substring(2, 2)
                        + "/" + _active_control.Text.Substring(4, 4);
                }
                if (sender.Text.Length == 10 && !Format)
                {
                    sender.Text = _active_control.Text.Replace("/", "");
                }
            }
            catch { }
        }
        #region ACTION SUR COMPOSANTS

        /// <summary>
        /// Appui sur une touche du clavier de saisie
        /// </summary>
        private void controleClavierAlpha1_BoutonKey_Click(object sender, ControleClavierAlphaSpace.ControleClavierAlpha.ControlClavierEventArgs e)
        {
            _dt_active = DateTime.Now;
            if (!(_active_control is TextBox) && _active_control != cboVille) return;
            try
            {
                _active_control.Text = e.Text;
            }
            catch { }
            if (_active_control is TextBox)
            {
                TextBox txt = (TextBox)_active_control;
                txt.SelectionStart = e.SelStart;
                txt.SelectionLength = e.SelEnd;
                if (_active_control != cboVille)
                    _active_control.Focus();
            }
        }

        private void controleClavierAlpha1_BoutonKey_Move(object sender, ControleClavierAlphaSpace.ControleClavierAlpha.ControlClavierEventArgs e)
        {
            _dt_active = DateTime.Now;
            // Rediriger pour les tab ou entrée dans le formulaire avec les bons controles
            bool bol = (e.KeyMotion == ControleClavierAlphaSpace.ControleClavierAlpha.KeyMotion.Next || e.KeyMotion == ControleClavierAlphaSpace.ControleClavierAlpha.KeyMotion.NextUpper);

            SelectNextControl(_active_control, bol, true, true, true);
            if (_active_control is RadioButton) SelectNextControl(_active_control, bol, true, true, true);
            if (_active_control is TextBox)
            {
                TextBox textBox = (TextBox)_active_control;
                textBox.SelectionStart = textBox.Text.Length;
                textBox.SelectionLength = 0;
            }
            if (_active_control is ComboBox)
            {
                ComboBox cbo = (ComboBox)_active_control;
                cbo.SelectionStart = cbo.Text.Length;
                cbo.SelectionLength = 0;
            }
        }

        private void txt_Enter(object sender, System.EventArgs e)
        {
            if (!(sender is RadioButton)) BeltaRo.mySession.Common.ChangerPourFondActif((Control)sender);
            _active_control = (Control)sender;

            if (_active_control == txtNaissance || _active_control == txtNeLeEnfant)
            {
                TextBox txt = (TextBox)_active_control;
                _no_event = true;
                if (txt.Text.IndexOf("/") >= 0) txt.Text = txt.Text.Replace("/", "");
                txt.MaxLength = 8;
                _no_event = false;
            }
            if (_active_control is TextBox)
            {
                TextBox textbox = (TextBox)_active_control;

                ctlClavier.Value = textbox.Text;
                ctlClavier.MaxLength = textbox.MaxLength;
            }
            if (_active_control is ComboBox)
            {
                ComboBox cbo = (ComboBox)_active_control;

                ctlClavier.Value = cbo.Text;
                ctlClavier.MaxLength = cbo.MaxLength;
            }

            if (_active_control == txtMail)
            {
                ctlClavier.EnableClavierAlpha(true);
                ctlClavier.EnableClavierNumeric(true, false);
                ctlClavier.EnableSpecialsCaracteres(true);
                ctlClavier.EnableCaractere("'", false);
                ctlClavier.EnableCaractere("espace", false);
                ctlClavier.SetUpperCase(ControleClavierAlphaSpace.ControleClavierAlpha.KeyMotion.Next);

            }
            else
            {
                ctlClavier.SetUpperCase(ControleClavierAlphaSpace.ControleClavierAlpha.KeyMotion.None);
            }
            if (_active_control == txtNom || _active_control == txtPrenom || _active_control == cboVille || _active_control == txtPrenomEnfant)
            {

                ctlClavier.EnableClavierAlpha(true);
                ctlClavier.EnableCaractere(",", false);
                ctlClavier.EnableSpecialsCaracteres(false);
                ctlClavier.EnableClavierNumeric(false, true);
            }
            if (_active_control == txtAdresse || _active_control == txtAdresseSuite)
            {
                ctlClavier.EnableClavierNumeric(true, true);
                ctlClavier.EnableClavierAlpha(true);
                ctlClavier.EnableCaractere(",", false);
                ctlClavier.EnableSpecialsCaracteres(false);
            }
            if (_active_control == txtNaissance || _active_control == txtPortable || _active_control == txtPortableConfirm || _active_control == txtCodePostal || _active_control == txtNeLeEnfant)
            {
                ctlClavier.EnableClavierAlpha(false);
                ctlClavier.EnableClavierNumeric(true, false);
            }
        }

        private void txt_Leave(object sender, System.EventArgs e)
        {
            if (_no_event) return;
            if (_active_control == txtNaissance || _active_control == txtNeLeEnfant)
            {
                SetFormatedDate((TextBox)_active_control, true);
            }
            try
            {
                _active_control.Text = _active_control.Text.Trim();
            }
            catch { }
            BeltaRo.mySession.Common.ChangerPourFondInactif(_active_control);
        }

        private void txt_TextChanged(object sender, System.EventArgs e)
        {
            _dt_active = DateTime.Now;
            if (_no_event) return;
            try
            {
                TextBox txt = (TextBox)_active_control;
                if (txt == txtCodePostal)
                {
                    if (txtCodePostal.Text == "")
                    {
                        _no_event = true;
                        cboVille.Text = "";
                        cboVille.DataSource = null;
                        _active_control = txtCodePostal;
                        _no_event = false;
                    }
                    if (txtCodePostal.Text.Length == 5)
                    {

                        LoadCboVille();
                    }

                }
            }
            catch { }

        }

        private void txt_Click(object sender, System.EventArgs e)
        {
            if (_active_control is TextBox)ctlClavier.SetSelectionStart(((TextBox)_active_control).SelectionStart);
            if (_active_control is ComboBox)ctlClavier.SetSelectionStart(((ComboBox)_active_control).SelectionStart);
        }

        #endregion

        #region ACTION BOUTONS

        private void btCatureEbCam_Click(object sender, System.EventArgs e)
        {
            ShootPhoto();
        }
        private void FrmSasisieCnil_Load(object sender, System.EventArgs e)
        {

            InitLoad();
        }

        private void InitLoad()
        {
            this._dt_active = DateTime.Now;
            this.WindowState = FormWindowState.Maximized;
            _fenetre = new BeltaRo.Fenetres(this);
            _fenetre.CenterForm(true);
            // Init text
            txtPrenom = AdtxtPrenom.txt;
            txtNom = AdtxtNom.txt;
            txtNaissance = AdtxtNaissance.txt;
            txtNeLeEnfant = AdtxtNeLeEnfant.txt;
            txtAdresse = AdtxtAdresse.txt;
            txtAdresseSuite = AdtxtAdresseSuite.txt;
            txtCodePostal = AdtxtCodePostal.txt;
            txtMail = AdtxtMail.txt;
            txtPortable = AdtxtPortable.txt;
            txtPortableConfirm = AdtxtPortableConfirm.txt;
            txtPrenomEnfant = AdtxtPrenomEnfant.txt;
            cboVille = AdcboVille.cbo;


            btSave.ButtonText = "ENREGISTRER" + Environment.NewLine + "MA FICHE";
            btReset.ButtonText = "ANNULER" + Environment.NewLine + "MA FICHE";
            pnlInactive.Location = new Point(0, 0);
            pnlInactive.Size = Size;
            InitPanelMessage(pnlError);
            pnlConfirm.Visible = false;
            pnlConfirm.Size = new Size(468, 298);
            _fenetre.CentrerControlSurParent(pnlConfirm, Fenetres.CentrerControl.All);

            pnlCivilite.Top = 50;
            pnlCivilite.Visible = false;
            pnlCivilite.Size = new Size(325, 343);
            _fenetre.CentrerControlSurParent(pnlCivilite, Fenetres.CentrerControl.Horizontal);


            pnlAcceptCnil.Visible = false;
            pnlAcceptCnil.Size = new Size(534, 600);
            _fenetre.CentrerControlSurParent(pnlAcceptCnil, Fenetres.CentrerControl.Horizontal);
            pnlAcceptCnil.Top = grpContact.Top;

            string text = BeltaRo.mySession.ParamsCommuns.GetTextCnil();
            rtfTextCnil.Font = new Font("Arial", 14);
            if (text != null) this.rtfTextCnil.Rtf = text;
            // FICHES ENFANT A L'ECRAN ????
            grpFicheEnfant.Visible = BeltaRo.mySession.ParamsCommuns.FicheEnfant;
            grpFicheEnfant.Left = btReset.Left;

            SetImagesFond();

            if (ctlChampsPersos.CreerChampsPersos(null))
            {
                _has_champ_persos = true;
                grpChampsPersos.Visible = true;
                grpChampsPersos.Top = pnlIdentite.Top + pnlIdentite.Height + 1;
                grpChampsPersos.Height = ctlChampsPersos.Top + ctlChampsPersos.Height + 5;
            }
            if (!_conf.ConfTactile.IsTactile) ctlClavier.Visible = false;
            ctlClavier.Controls["pnlNumeric"].Controls["ctl7"].BackColor = Color.Silver;
            if (BeltaRo.mySession.Conf.FicheClientCaisse1024)
            {
                _fenetre.ResizeControl(pnlCont, new SizeF(1024, 570));
                pnlCont.Left = 0;
                picLogoSmall.SizeMode = PictureBoxSizeMode.StretchImage;
                picLogoSmall.Height -= 20;
                btReset.Font = new Font(btReset.Font.Name, btReset.Font.Size - 1);
            }
            if (FormFrom == FormCallSaisieCnil.Caisse || FormFrom == FormCallSaisieCnil.Administration) SetModeActive();
            if (FormFrom == FormCallSaisieCnil.SaisieBorne) SetModeInactive();
            SetVisibilityControls();
        }
        /// <summary>
        /// Setting up controls depend on common params
        /// </summary>
        private void SetVisibilityControls()
        {
            lblFormatDateNaissance.Visible =
                txtNaissance.Visible = BeltaRo.mySession.ParamsCommuns.FicheClient.Champs.Naissance;
            lblAdresse.Visible =
               lblAdresseSuite.Visible =
               txtAdresse.Visible =
               txtAdresseSuite.Visible = BeltaRo.mySession.ParamsCommuns.FicheClient.Champs.Adresse;
            lblCodePostal.Visible =
               lblVille.Visible =
               txtCodePostal.Visible =
               cboVille.Visible = BeltaRo.mySession.ParamsCommuns.FicheClient.Champs.Adresse;
            lblPortable.Visible = txtPortable.Visible = BeltaRo.mySession.ParamsCommuns.FicheClient.Champs.Portable;
            lblPortableConfirm.Visible = txtPortableConfirm.Visible = BeltaRo.mySession.ParamsCommuns.FicheClient.Champs.Portable;
            lblMail.Visible = txtMail.Visible = BeltaRo.mySession.ParamsCommuns.FicheClient.Champs.Mail;
            grpPortable.TabIndex = grpContact.TabIndex + 1;
            if (BeltaRo.mySession.ParamsCommuns.CollecteDonnee) DisplayFicheCollecteDonneee();
        }
        /// <summary>
        /// Display the short form for data collect
        /// </summary>
        private void DisplayFicheCollecteDonneee()
        {
            _fenetre.CentrerControlSurParent(pnlIdentite, Fenetres.CentrerControl.Horizontal);
            grpFicheEnfant.Location = grpContact.Location;
            grpContact.Visible =
            grpChampsPersos.Visible =
            grpFicheEnfant.Visible = false;
            grpPortable.Left = pnlIdentite.Left;
            grpPortable.Width = pnlIdentite.Width;
            grpPortable.Top = pnlIdentite.Top + pnlIdentite.Height + 10;
            grpPortable.TabIndex = pnlIdentite.TabIndex + 1;
            lblInformation.Visible = false;
        }
        private void InitPanelMessage(Panel Pnl)
        {
            Pnl.Visible = false;
            Pnl.BackColor = Color.FromArgb(0, 0, 0, 0);
            Pnl.Size = new Size(600, 383);
            _fenetre.CentrerControlSurParent(Pnl, Fenetres.CentrerControl.All);
        }
        
        private void FrmSasisieCnil_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frm_webcam != null) _frm_webcam.Close();
            _fenetre.SetFormSettings();
        }


        private void pnlInactive_Click(object sender, EventArgs e)
        {
            SetModeActive();
        }

        private AdvancedControls.RoundedButton btReset;

        private AdvancedControls.RoundedButton btSave;

        private void btSave_Click(object sender, EventArgs e)
        {
            SaveRecord();
        }

        private void rdbMr_CheckedChanged(object sender, EventArgs e)
        {
            txtPrenom.Focus();
        }

        private void tmrInactive_Tick(object sender, EventArgs e)
        {
            if (!_must_inactive) return;
            TimeSpan ts = DateTime.Now.Subtract(_dt_active);
            if (ts.TotalMinutes > _conf.ConfTactile.Temporisation) SetModeInactive();
        }

        private void tmrMessages_Tick(object sender, EventArgs e)
        {
            pnlConfirm.Visible = false;
            pnlError.Visible = false;
            tmrMessages.Stop();
            this.Enabled = true;

            if (tmrMessages.Tag != null)
            {
                if (tmrMessages.Tag.ToString() == pnlConfirm.Name) SetModeInactive();
                if (tmrMessages.Tag.ToString() == "ShowEnregistredMessage") SetModeInactive();
            }
        }
        private void btCibilite_click(object sender, System.EventArgs e)
        {
            Control ctrl = ((Control)sender).Parent;
            btReset.Visible = false;
            switch (ctrl.Tag.ToString())
            {
                case "btCivMr":
                    rdbCivMr.Checked = true;
                    break;
                case "btCivMlle":
                    rdbCivMlle.Checked = true;
                    break;
                case "btCivMmme":
                    rdbCivMme.Checked = true;
                    break;
            }
            pnlCivilite.Visible = false;
            SetEnabledProperties(true);
            SetVisibiliteProperties(true);
            _dt_active = DateTime.Now;
            btReset.Visible = true;
            txtPrenom.Focus();
        }

        private void btReset_Click(object sender, System.EventArgs e)
        {
            switch (FormFrom)
            {
                case FormCallSaisieCnil.SaisieBorne:
                    SetEnabledProperties(true);
                    SetModeInactive();
                    break;
                default:
                    Close();
                    break;
            }
        }

        private void tmrTopMost_Tick(object sender, System.EventArgs e)
        {
        }

        private void txtBadge_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Tag = "CLOSE";
                Close();
                return;
            }
            if (((TextBox)sender).Text == "0000")
            {
                this.Tag = "OK";
                Close();
                return;
            }
            if (((TextBox)sender).Text == "1111")
            {
                this.Tag = "CAISSIER";
                Close();
                return;
            }
            if (((TextBox)sender).Text == "2222")
            {
                this.Tag = "CLOSE";
                Close();
                return;
            }
        }

        private void pnlInactive_DoubleClick(object sender, EventArgs e)
        {
            Close();
        }

        private void btCancelCivilite_Click(object sender, EventArgs e)
        {
            SetEnabledProperties(true);
            SetModeInactive();
        }

        private void tmrCibBlink_Tick(object sender, EventArgs e)
        {
            Color RedLight = Color.FromArgb(255, 128, 128);
            Color Red = Color.FromName("Red");
            if (pnlCivilite.StartColor == RedLight)
            {
                pnlCivilite.StartColor = Red;
                pnlCivilite.EndColor = RedLight;
            }
            else
            {
                pnlCivilite.StartColor = RedLight;
                pnlCivilite.EndColor = Red;
            }
        }

        private void picAcceptCnil_Click(object sender, EventArgs e)
        {
            if (picAcceptCnil.Image == null)
            {
                picAcceptCnil.Image = global::ControleSaisieBorne.Properties.Resources.Oui;
            }
            else picAcceptCnil.Image = null;
            picEnter.Visible = picAcceptCnil.Image != null;
        }

        private AdvancedControls.AdvancedPanel pnlAcceptCnil;
        private AdvancedControls.AdvancedPanel advancedPanel2;
        private System.Windows.Forms.Label AdlblTitreCnil;
        private AdvancedControls.AdvancedPanel advancedPanel3;
        private System.Windows.Forms.Label AdlblAcceptCnil;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RichTextBox rtfTextCnil;
        private AdvancedControls.RoundedButton btCnilQuit;
        private System.Windows.Forms.PictureBox picEnter;
        private System.Windows.Forms.PictureBox picAcceptCnil;
        private AdvancedControls.AvancedTextBox AdtxtPortableConfirm;
        private AdvancedControls.AvancedTextBox AdtxtPortable;

        private void btCnilQuit_Click(object sender, EventArgs e)
        {
            _dt_active = DateTime.Now;
            _must_inactive = true;
            pnlAcceptCnil.Visible = false;
            SetEnabledProperties(true);
            _active_control.Focus();
        }

        private void picEnter_Click(object sender, EventArgs e)
        {
            _dt_active = DateTime.Now;
            _must_inactive = true;
            ValideForm();
        }
        private void lblForm1_DoubleClick(object sender, System.EventArgs e)
        {
            this.Tag = "GO";
            Close();
        }

        private void cboVille_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_no_event) return;
            if (cboVille.Text.Trim() != "") txtMail.Focus();
        }

        private void lblExit_DoubleClick(object sender, System.EventArgs e)
        {
            if (sender == lblExit0) _quit = true;
            if (sender == lblExit1 && _quit) Close();
        }

        private void picImageInactive_Click(object sender, EventArgs e)
        {
            SetModeActive();
        }

        private void btEnfant_0_Click(object sender, EventArgs e)
        {
            RemoveEnfant((Button)sender);
        }

        private void btAjouter_Click(object sender, EventArgs e)
        {
            AjouterEnfant();
        }

        #endregion

        private void cboVille_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            cboVille.SelectedIndex = -1;
        }

        private void FrmSaisieCnil_SizeChanged(object sender, EventArgs e)
        {
            if (_fenetre != null && !BeltaRo.mySession.Conf.ConfTactile.IsTactile)
                _fenetre.CentrerControlSurParent(pnlCont, Fenetres.CentrerControl.All);
        }


    }
}
