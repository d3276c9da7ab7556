namespace FicheClient
{
    partial class frmFicheClient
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
            this.components = new System.ComponentModel.Container();
            this.btSaisieCheque = new System.Windows.Forms.Button();
            this.pnlBadge = new System.Windows.Forms.Panel();
            this.lblBadge = new System.Windows.Forms.Label();
            this.lblBadgeNum = new System.Windows.Forms.Label();
            this.lblSolde = new System.Windows.Forms.Label();
            this.picpoints = new System.Windows.Forms.PictureBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lblPoints = new System.Windows.Forms.Label();
            this.picSolde = new System.Windows.Forms.PictureBox();
            this.pnlDates = new System.Windows.Forms.Panel();
            this.lblCreationDateLib = new System.Windows.Forms.Label();
            this.lblDerniereModLib = new System.Windows.Forms.Label();
            this.lblCreeLe = new System.Windows.Forms.Label();
            this.lblLastVisit = new System.Windows.Forms.Label();
            this.lblModifieLe = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.lblCAAn = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lblPanierMoyen = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.pnlCommandFidel = new System.Windows.Forms.Panel();
            this.btnAssocierBadge = new System.Windows.Forms.Button();
            this.btAnnluerDepense = new System.Windows.Forms.Button();
            this.btnSimulerBadge = new System.Windows.Forms.Button();
            this.btnHisto = new System.Windows.Forms.Button();
            this.btDeleteClient = new System.Windows.Forms.Button();
            this.btHelp = new System.Windows.Forms.Button();
            this.btQuit1 = new System.Windows.Forms.Button();
            this.lblSaveText = new System.Windows.Forms.Label();
            this.btSave = new System.Windows.Forms.PictureBox();
            this.pnlPhoto = new System.Windows.Forms.Panel();
            this.picPhoto = new System.Windows.Forms.PictureBox();
            this.btFichier = new System.Windows.Forms.Button();
            this.btCamera = new System.Windows.Forms.Button();
            this.pnlDevalide = new System.Windows.Forms.Panel();
            this.cboStatutClient = new System.Windows.Forms.ComboBox();
            this.lblDevalide = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.lblIndicatif = new System.Windows.Forms.Label();
            this.chkGSMHS = new System.Windows.Forms.CheckBox();
            this.txtPortable = new System.Windows.Forms.TextBox();
            this.lblPortable = new System.Windows.Forms.Label();
            this.txtMail = new System.Windows.Forms.TextBox();
            this.lblMail = new System.Windows.Forms.Label();
            this.lblCommentTitre = new System.Windows.Forms.Label();
            this.chkMailHS = new System.Windows.Forms.CheckBox();
            this.lblDateNpai = new System.Windows.Forms.Label();
            this.lblDateNpaiTitre = new System.Windows.Forms.Label();
            this.chkNPAI = new System.Windows.Forms.CheckBox();
            this.cboVille = new System.Windows.Forms.ComboBox();
            this.txtAdresse = new System.Windows.Forms.TextBox();
            this.txtCodePostal = new System.Windows.Forms.TextBox();
            this.cboPays = new System.Windows.Forms.ComboBox();
            this.lblVille = new System.Windows.Forms.Label();
            this.lblPays = new System.Windows.Forms.Label();
            this.lblCodePostal = new System.Windows.Forms.Label();
            this.lblAdresseSuite = new System.Windows.Forms.Label();
            this.txtAdresseSuite = new System.Windows.Forms.TextBox();
            this.lblAdresse = new System.Windows.Forms.Label();
            this.pnlGen = new System.Windows.Forms.Panel();
            this.cboTypeFidelisation = new System.Windows.Forms.ComboBox();
            this.lblFidelite = new System.Windows.Forms.Label();
            this.lblFormatDateNaissance = new System.Windows.Forms.Label();
            this.txtAge = new System.Windows.Forms.TextBox();
            this.lblAge = new System.Windows.Forms.Label();
            this.txtNaissance = new System.Windows.Forms.TextBox();
            this.txtNom = new System.Windows.Forms.TextBox();
            this.LblCivLib = new System.Windows.Forms.Label();
            this.txtPrenom = new System.Windows.Forms.TextBox();
            this.cboCivilite = new System.Windows.Forms.ComboBox();
            this.lblPrenomLib = new System.Windows.Forms.Label();
            this.lblNom = new System.Windows.Forms.Label();
            this.lblNaissance = new System.Windows.Forms.Label();
            this.txtSociete = new System.Windows.Forms.TextBox();
            this.txtFete = new System.Windows.Forms.TextBox();
            this.pnlMediasChamps = new System.Windows.Forms.Panel();
            this.tabControlMediasChamps = new System.Windows.Forms.TabControl();
            this.tabPageMedias = new System.Windows.Forms.TabPage();
            this.ctlMedias = new global::ControleMediasSpace.ControleMedias();
            this.tabPageChampsPersos = new System.Windows.Forms.TabPage();
            this.ctlChampsPersos = new global::ControleChampsPersos.ControleChampsPersos();
            this.btFicheParent = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.lblSociete = new System.Windows.Forms.Label();
            this.lblActivite = new System.Windows.Forms.Label();
            this.cboActivite = new System.Windows.Forms.ComboBox();
            this.lblGroupe = new System.Windows.Forms.Label();
            this.cboGroupe = new System.Windows.Forms.ComboBox();
            this.txtTwitter = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtFaceBook = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.pnlCa = new System.Windows.Forms.Panel();
            this.pnlCommands = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btEnfant0 = new System.Windows.Forms.Button();
            this.btEnfant2 = new System.Windows.Forms.Button();
            this.btEnfant3 = new System.Windows.Forms.Button();
            this.btEnfant1 = new System.Windows.Forms.Button();
            this.btBreakEnfant = new System.Windows.Forms.Button();
            this.btAddEnfant = new System.Windows.Forms.Button();
            this.btAddEnfantGen = new System.Windows.Forms.Button();
            this.pnlCont = new System.Windows.Forms.Panel();
            this.pnlAddEnfant = new System.Windows.Forms.Panel();
            this.lblAddEnfant = new System.Windows.Forms.Label();
            this.pnlActiviteGroupe = new System.Windows.Forms.Panel();
            this.grpEnfants = new System.Windows.Forms.GroupBox();
            this.pnlParent = new System.Windows.Forms.Panel();
            this.pnlHide = new System.Windows.Forms.Panel();
            this.ctlClavier = new global::ControleClavierAlphaSpace.ControleClavierAlpha();
            this.ctlAskBadge = new global::ControleAskBadge.ControleAskBadge();
            this.ctlClientFidelisation = new global::ControleClientFidelisation.ControleClientFidelisation();
            this.pnlBadge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picpoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSolde)).BeginInit();
            this.pnlDates.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlCommandFidel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btSave)).BeginInit();
            this.pnlPhoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
            this.pnlDevalide.SuspendLayout();
            this.pnlGen.SuspendLayout();
            this.pnlMediasChamps.SuspendLayout();
            this.tabControlMediasChamps.SuspendLayout();
            this.tabPageMedias.SuspendLayout();
            this.tabPageChampsPersos.SuspendLayout();
            this.pnlCa.SuspendLayout();
            this.pnlCommands.SuspendLayout();
            this.pnlCont.SuspendLayout();
            this.pnlAddEnfant.SuspendLayout();
            this.pnlActiviteGroupe.SuspendLayout();
            this.grpEnfants.SuspendLayout();
            this.pnlParent.SuspendLayout();
            this.pnlHide.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSaisieCheque
            // 
            this.btSaisieCheque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSaisieCheque.ForeColor = System.Drawing.Color.Maroon;
            this.btSaisieCheque.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSaisieCheque.Location = new System.Drawing.Point(31, -4);
            this.btSaisieCheque.Name = "btSaisieCheque";
            this.btSaisieCheque.Size = new System.Drawing.Size(92, 29);
            this.btSaisieCheque.TabIndex = 76;
            this.btSaisieCheque.Text = "Saisir chèque";
            this.toolTip1.SetToolTip(this.btSaisieCheque, "Saisir un chèque");
            this.btSaisieCheque.UseVisualStyleBackColor = true;
            // 
            // pnlBadge
            // 
            this.pnlBadge.BackColor = System.Drawing.Color.LightGray;
            this.pnlBadge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBadge.Controls.Add(this.lblBadge);
            this.pnlBadge.Controls.Add(this.lblBadgeNum);
            this.pnlBadge.Controls.Add(this.lblSolde);
            this.pnlBadge.Controls.Add(this.picpoints);
            this.pnlBadge.Controls.Add(this.label23);
            this.pnlBadge.Controls.Add(this.label25);
            this.pnlBadge.Controls.Add(this.lblPoints);
            this.pnlBadge.Controls.Add(this.picSolde);
            this.pnlBadge.Location = new System.Drawing.Point(11, 186);
            this.pnlBadge.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBadge.Name = "pnlBadge";
            this.pnlBadge.Size = new System.Drawing.Size(247, 156);
            this.pnlBadge.TabIndex = 76;
            this.pnlBadge.Tag = "NO_TAG";
            // 
            // lblBadge
            // 
            this.lblBadge.AutoSize = true;
            this.lblBadge.BackColor = System.Drawing.Color.Transparent;
            this.lblBadge.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBadge.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblBadge.Location = new System.Drawing.Point(4, 8);
            this.lblBadge.Name = "lblBadge";
            this.lblBadge.Size = new System.Drawing.Size(61, 20);
            this.lblBadge.TabIndex = 73;
            this.lblBadge.Text = "Badge";
            // 
            // lblBadgeNum
            // 
            this.lblBadgeNum.BackColor = System.Drawing.Color.LightGray;
            this.lblBadgeNum.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBadgeNum.ForeColor = System.Drawing.Color.Navy;
            this.lblBadgeNum.Location = new System.Drawing.Point(68, 8);
            this.lblBadgeNum.Name = "lblBadgeNum";
            this.lblBadgeNum.Size = new System.Drawing.Size(174, 20);
            this.lblBadgeNum.TabIndex = 74;
            this.lblBadgeNum.Tag = "badge_cli";
            this.lblBadgeNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSolde
            // 
            this.lblSolde.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblSolde.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSolde.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblSolde.Location = new System.Drawing.Point(88, 67);
            this.lblSolde.Name = "lblSolde";
            this.lblSolde.Size = new System.Drawing.Size(135, 26);
            this.lblSolde.TabIndex = 38;
            this.lblSolde.Tag = "solde_cli";
            this.lblSolde.Text = "0";
            this.lblSolde.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picpoints
            // 
            this.picpoints.BackColor = System.Drawing.Color.Transparent;
            this.picpoints.Image = global::ControleFicheClient.Properties.Resources.ETOILE;
            this.picpoints.Location = new System.Drawing.Point(25, 107);
            this.picpoints.Name = "picpoints";
            this.picpoints.Size = new System.Drawing.Size(40, 40);
            this.picpoints.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picpoints.TabIndex = 72;
            this.picpoints.TabStop = false;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.LightGray;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.SteelBlue;
            this.label23.Location = new System.Drawing.Point(83, 47);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(142, 20);
            this.label23.TabIndex = 37;
            this.label23.Text = "Euros Dépensés";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.LightGray;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.SteelBlue;
            this.label25.Location = new System.Drawing.Point(100, 101);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(118, 20);
            this.label25.TabIndex = 40;
            this.label25.Text = "Points fidélité";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPoints
            // 
            this.lblPoints.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblPoints.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPoints.ForeColor = System.Drawing.Color.Red;
            this.lblPoints.Location = new System.Drawing.Point(88, 121);
            this.lblPoints.Name = "lblPoints";
            this.lblPoints.Size = new System.Drawing.Size(135, 26);
            this.lblPoints.TabIndex = 41;
            this.lblPoints.Tag = "points_cli";
            this.lblPoints.Text = "0";
            this.lblPoints.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picSolde
            // 
            this.picSolde.BackColor = System.Drawing.Color.Transparent;
            this.picSolde.Image = global::ControleFicheClient.Properties.Resources.EUROS;
            this.picSolde.Location = new System.Drawing.Point(25, 53);
            this.picSolde.Name = "picSolde";
            this.picSolde.Size = new System.Drawing.Size(40, 40);
            this.picSolde.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSolde.TabIndex = 71;
            this.picSolde.TabStop = false;
            // 
            // pnlDates
            // 
            this.pnlDates.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlDates.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDates.Controls.Add(this.lblCreationDateLib);
            this.pnlDates.Controls.Add(this.lblDerniereModLib);
            this.pnlDates.Controls.Add(this.lblCreeLe);
            this.pnlDates.Controls.Add(this.lblLastVisit);
            this.pnlDates.Controls.Add(this.lblModifieLe);
            this.pnlDates.Controls.Add(this.label21);
            this.pnlDates.Location = new System.Drawing.Point(11, 5);
            this.pnlDates.Name = "pnlDates";
            this.pnlDates.Size = new System.Drawing.Size(247, 176);
            this.pnlDates.TabIndex = 75;
            // 
            // lblCreationDateLib
            // 
            this.lblCreationDateLib.AutoSize = true;
            this.lblCreationDateLib.BackColor = System.Drawing.Color.Gainsboro;
            this.lblCreationDateLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreationDateLib.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblCreationDateLib.Location = new System.Drawing.Point(21, 1);
            this.lblCreationDateLib.Name = "lblCreationDateLib";
            this.lblCreationDateLib.Size = new System.Drawing.Size(122, 20);
            this.lblCreationDateLib.TabIndex = 33;
            this.lblCreationDateLib.Text = "Fiche créée le";
            this.lblCreationDateLib.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDerniereModLib
            // 
            this.lblDerniereModLib.AutoSize = true;
            this.lblDerniereModLib.BackColor = System.Drawing.Color.Gainsboro;
            this.lblDerniereModLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDerniereModLib.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblDerniereModLib.Location = new System.Drawing.Point(21, 60);
            this.lblDerniereModLib.Name = "lblDerniereModLib";
            this.lblDerniereModLib.Size = new System.Drawing.Size(106, 20);
            this.lblDerniereModLib.TabIndex = 35;
            this.lblDerniereModLib.Text = "Modification";
            this.lblDerniereModLib.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCreeLe
            // 
            this.lblCreeLe.BackColor = System.Drawing.Color.LightGray;
            this.lblCreeLe.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCreeLe.ForeColor = System.Drawing.Color.Navy;
            this.lblCreeLe.Location = new System.Drawing.Point(23, 20);
            this.lblCreeLe.Name = "lblCreeLe";
            this.lblCreeLe.Size = new System.Drawing.Size(201, 30);
            this.lblCreeLe.TabIndex = 34;
            this.lblCreeLe.Tag = "creation_cli";
            this.lblCreeLe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLastVisit
            // 
            this.lblLastVisit.BackColor = System.Drawing.Color.LightGray;
            this.lblLastVisit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.lblLastVisit.ForeColor = System.Drawing.Color.Navy;
            this.lblLastVisit.Location = new System.Drawing.Point(23, 139);
            this.lblLastVisit.Name = "lblLastVisit";
            this.lblLastVisit.Size = new System.Drawing.Size(201, 29);
            this.lblLastVisit.TabIndex = 43;
            this.lblLastVisit.Tag = "derniere_visite_cli";
            this.lblLastVisit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblModifieLe
            // 
            this.lblModifieLe.BackColor = System.Drawing.Color.LightGray;
            this.lblModifieLe.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModifieLe.ForeColor = System.Drawing.Color.Navy;
            this.lblModifieLe.Location = new System.Drawing.Point(23, 80);
            this.lblModifieLe.Name = "lblModifieLe";
            this.lblModifieLe.Size = new System.Drawing.Size(201, 29);
            this.lblModifieLe.TabIndex = 36;
            this.lblModifieLe.Tag = "maj_cli";
            this.lblModifieLe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Gainsboro;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.SteelBlue;
            this.label21.Location = new System.Drawing.Point(21, 118);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(124, 20);
            this.label21.TabIndex = 42;
            this.label21.Text = "Dernière visite";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.ForeColor = System.Drawing.Color.SteelBlue;
            this.label31.Location = new System.Drawing.Point(3, 37);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(117, 20);
            this.label31.TabIndex = 44;
            this.label31.Text = "Panier Moyen";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCAAn
            // 
            this.lblCAAn.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblCAAn.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCAAn.Location = new System.Drawing.Point(144, 9);
            this.lblCAAn.Name = "lblCAAn";
            this.lblCAAn.Size = new System.Drawing.Size(91, 16);
            this.lblCAAn.TabIndex = 47;
            this.lblCAAn.Text = "0";
            this.lblCAAn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.ForeColor = System.Drawing.Color.SteelBlue;
            this.label32.Location = new System.Drawing.Point(3, 7);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(94, 20);
            this.label32.TabIndex = 46;
            this.label32.Text = "CA Annuel";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPanierMoyen
            // 
            this.lblPanierMoyen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblPanierMoyen.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPanierMoyen.Location = new System.Drawing.Point(144, 39);
            this.lblPanierMoyen.Name = "lblPanierMoyen";
            this.lblPanierMoyen.Size = new System.Drawing.Size(89, 16);
            this.lblPanierMoyen.TabIndex = 45;
            this.lblPanierMoyen.Text = "0";
            this.lblPanierMoyen.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlButtons.Controls.Add(this.pnlCommandFidel);
            this.pnlButtons.Controls.Add(this.btDeleteClient);
            this.pnlButtons.Controls.Add(this.btHelp);
            this.pnlButtons.Controls.Add(this.btQuit1);
            this.pnlButtons.Controls.Add(this.lblSaveText);
            this.pnlButtons.Controls.Add(this.btSave);
            this.pnlButtons.Location = new System.Drawing.Point(1150, 9);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(180, 555);
            this.pnlButtons.TabIndex = 508;
            // 
            // pnlCommandFidel
            // 
            this.pnlCommandFidel.Controls.Add(this.btnAssocierBadge);
            this.pnlCommandFidel.Controls.Add(this.btAnnluerDepense);
            this.pnlCommandFidel.Controls.Add(this.btnSimulerBadge);
            this.pnlCommandFidel.Controls.Add(this.btnHisto);
            this.pnlCommandFidel.Location = new System.Drawing.Point(5, 146);
            this.pnlCommandFidel.Name = "pnlCommandFidel";
            this.pnlCommandFidel.Size = new System.Drawing.Size(167, 290);
            this.pnlCommandFidel.TabIndex = 512;
            // 
            // btnAssocierBadge
            // 
            this.btnAssocierBadge.BackColor = System.Drawing.Color.OldLace;
            this.btnAssocierBadge.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAssocierBadge.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnAssocierBadge.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAssocierBadge.Location = new System.Drawing.Point(3, 5);
            this.btnAssocierBadge.Name = "btnAssocierBadge";
            this.btnAssocierBadge.Size = new System.Drawing.Size(161, 65);
            this.btnAssocierBadge.TabIndex = 28;
            this.btnAssocierBadge.Text = "Attribuer\r\nNouvelle Carte";
            this.toolTip1.SetToolTip(this.btnAssocierBadge, "Associer un badge à ce client");
            this.btnAssocierBadge.UseVisualStyleBackColor = false;
            this.btnAssocierBadge.Click += new System.EventHandler(this.btnAssocierBadge_Click);
            // 
            // btAnnluerDepense
            // 
            this.btAnnluerDepense.BackColor = System.Drawing.Color.DarkGray;
            this.btAnnluerDepense.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAnnluerDepense.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btAnnluerDepense.Image = global::ControleFicheClient.Properties.Resources.EUROS1;
            this.btAnnluerDepense.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btAnnluerDepense.Location = new System.Drawing.Point(3, 212);
            this.btAnnluerDepense.Name = "btAnnluerDepense";
            this.btAnnluerDepense.Size = new System.Drawing.Size(160, 75);
            this.btAnnluerDepense.TabIndex = 77;
            this.btAnnluerDepense.Text = "Annuler la dernière \r\nDEPENSE";
            this.btAnnluerDepense.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btAnnluerDepense, "Annuler la dernière dépense");
            this.btAnnluerDepense.UseVisualStyleBackColor = false;
            this.btAnnluerDepense.Click += new System.EventHandler(this.btAnnluerDepense_Click);
            // 
            // btnSimulerBadge
            // 
            this.btnSimulerBadge.BackColor = System.Drawing.Color.LemonChiffon;
            this.btnSimulerBadge.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSimulerBadge.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnSimulerBadge.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSimulerBadge.Location = new System.Drawing.Point(3, 75);
            this.btnSimulerBadge.Name = "btnSimulerBadge";
            this.btnSimulerBadge.Size = new System.Drawing.Size(161, 62);
            this.btnSimulerBadge.TabIndex = 29;
            this.btnSimulerBadge.Text = "Simuler\r\nCarte";
            this.toolTip1.SetToolTip(this.btnSimulerBadge, "Simuler une fidélisation");
            this.btnSimulerBadge.UseVisualStyleBackColor = false;
            this.btnSimulerBadge.Click += new System.EventHandler(this.btnSimulerBadge_Click);
            // 
            // btnHisto
            // 
            this.btnHisto.BackColor = System.Drawing.Color.Khaki;
            this.btnHisto.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHisto.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnHisto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHisto.Location = new System.Drawing.Point(3, 143);
            this.btnHisto.Name = "btnHisto";
            this.btnHisto.Padding = new System.Windows.Forms.Padding(5, 0, 10, 0);
            this.btnHisto.Size = new System.Drawing.Size(161, 65);
            this.btnHisto.TabIndex = 2;
            this.btnHisto.Text = "Historique\r\ndu Client";
            this.toolTip1.SetToolTip(this.btnHisto, "Voir l'historique du client");
            this.btnHisto.UseVisualStyleBackColor = false;
            this.btnHisto.Click += new System.EventHandler(this.btnHisto_Click);
            // 
            // btDeleteClient
            // 
            this.btDeleteClient.BackColor = System.Drawing.Color.Brown;
            this.btDeleteClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDeleteClient.ForeColor = System.Drawing.Color.White;
            this.btDeleteClient.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDeleteClient.Location = new System.Drawing.Point(10, 80);
            this.btDeleteClient.Name = "btDeleteClient";
            this.btDeleteClient.Size = new System.Drawing.Size(155, 59);
            this.btDeleteClient.TabIndex = 512;
            this.btDeleteClient.Text = "SUPPRIMER\r\nCE CLIENT";
            this.toolTip1.SetToolTip(this.btDeleteClient, "Annuler la dernière dépense");
            this.btDeleteClient.UseVisualStyleBackColor = false;
            this.btDeleteClient.Click += new System.EventHandler(this.btDeleteClient_Click);
            // 
            // btHelp
            // 
            this.btHelp.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btHelp.ForeColor = System.Drawing.Color.Green;
            this.btHelp.Image = global::ControleFicheClient.Properties.Resources.Aide;
            this.btHelp.Location = new System.Drawing.Point(21, 8);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(67, 47);
            this.btHelp.TabIndex = 511;
            this.btHelp.Tag = "";
            this.btHelp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btHelp, "Aide sur les informations incorrectes");
            this.btHelp.UseVisualStyleBackColor = true;
            this.btHelp.Click += new System.EventHandler(this.btHelp_Click);
            // 
            // btQuit1
            // 
            this.btQuit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btQuit1.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btQuit1.ForeColor = System.Drawing.Color.Green;
            this.btQuit1.Image = global::ControleFicheClient.Properties.Resources.clear_all;
            this.btQuit1.Location = new System.Drawing.Point(105, 5);
            this.btQuit1.Name = "btQuit1";
            this.btQuit1.Size = new System.Drawing.Size(60, 60);
            this.btQuit1.TabIndex = 51;
            this.btQuit1.Tag = "";
            this.btQuit1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btQuit1, "Fermer la fiche client");
            this.btQuit1.UseVisualStyleBackColor = true;
            this.btQuit1.Click += new System.EventHandler(this.btQuit_Click);
            // 
            // lblSaveText
            // 
            this.lblSaveText.BackColor = System.Drawing.Color.Transparent;
            this.lblSaveText.Font = new System.Drawing.Font("Arial Black", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSaveText.ForeColor = System.Drawing.Color.Black;
            this.lblSaveText.Location = new System.Drawing.Point(17, 521);
            this.lblSaveText.Name = "lblSaveText";
            this.lblSaveText.Size = new System.Drawing.Size(147, 23);
            this.lblSaveText.TabIndex = 105;
            this.lblSaveText.Text = "Valider la Fiche";
            this.lblSaveText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btSave
            // 
            this.btSave.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btSave.Image = global::ControleFicheClient.Properties.Resources.enter_021;
            this.btSave.Location = new System.Drawing.Point(13, 439);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(155, 109);
            this.btSave.TabIndex = 511;
            this.btSave.TabStop = false;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // pnlPhoto
            // 
            this.pnlPhoto.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPhoto.Controls.Add(this.picPhoto);
            this.pnlPhoto.Controls.Add(this.btFichier);
            this.pnlPhoto.Controls.Add(this.btCamera);
            this.pnlPhoto.Location = new System.Drawing.Point(893, 557);
            this.pnlPhoto.Name = "pnlPhoto";
            this.pnlPhoto.Size = new System.Drawing.Size(175, 162);
            this.pnlPhoto.TabIndex = 509;
            this.pnlPhoto.Visible = false;
            // 
            // picPhoto
            // 
            this.picPhoto.BackColor = System.Drawing.Color.White;
            this.picPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPhoto.Location = new System.Drawing.Point(25, 9);
            this.picPhoto.Name = "picPhoto";
            this.picPhoto.Size = new System.Drawing.Size(125, 94);
            this.picPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPhoto.TabIndex = 39;
            this.picPhoto.TabStop = false;
            this.picPhoto.Tag = "photo_cli";
            this.picPhoto.Click += new System.EventHandler(this.picPhoto_Click);
            // 
            // btFichier
            // 
            this.btFichier.Image = global::ControleFicheClient.Properties.Resources.document_down;
            this.btFichier.Location = new System.Drawing.Point(14, 114);
            this.btFichier.Name = "btFichier";
            this.btFichier.Size = new System.Drawing.Size(40, 33);
            this.btFichier.TabIndex = 36;
            this.toolTip1.SetToolTip(this.btFichier, "Chercher une image sur l'ordinateur");
            this.btFichier.UseVisualStyleBackColor = true;
            this.btFichier.Click += new System.EventHandler(this.btFichier_Click);
            // 
            // btCamera
            // 
            this.btCamera.Image = global::ControleFicheClient.Properties.Resources.camera_web;
            this.btCamera.Location = new System.Drawing.Point(64, 114);
            this.btCamera.Name = "btCamera";
            this.btCamera.Size = new System.Drawing.Size(44, 33);
            this.btCamera.TabIndex = 37;
            this.toolTip1.SetToolTip(this.btCamera, "Prendre une photo");
            this.btCamera.UseVisualStyleBackColor = true;
            this.btCamera.Click += new System.EventHandler(this.btCamera_Click);
            // 
            // pnlDevalide
            // 
            this.pnlDevalide.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlDevalide.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDevalide.Controls.Add(this.cboStatutClient);
            this.pnlDevalide.Controls.Add(this.lblDevalide);
            this.pnlDevalide.Location = new System.Drawing.Point(521, 356);
            this.pnlDevalide.Name = "pnlDevalide";
            this.pnlDevalide.Size = new System.Drawing.Size(194, 68);
            this.pnlDevalide.TabIndex = 508;
            // 
            // cboStatutClient
            // 
            this.cboStatutClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatutClient.Font = new System.Drawing.Font("Arial", 16F);
            this.cboStatutClient.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.cboStatutClient.FormattingEnabled = true;
            this.cboStatutClient.Location = new System.Drawing.Point(5, 27);
            this.cboStatutClient.Name = "cboStatutClient";
            this.cboStatutClient.Size = new System.Drawing.Size(182, 32);
            this.cboStatutClient.TabIndex = 0;
            this.cboStatutClient.Tag = "statut_cli";
            this.cboStatutClient.SelectedIndexChanged += new System.EventHandler(this.cmbStatutClient_SelectedIndexChanged);
            // 
            // lblDevalide
            // 
            this.lblDevalide.BackColor = System.Drawing.Color.Transparent;
            this.lblDevalide.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblDevalide.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblDevalide.Location = new System.Drawing.Point(3, 1);
            this.lblDevalide.Name = "lblDevalide";
            this.lblDevalide.Size = new System.Drawing.Size(191, 23);
            this.lblDevalide.TabIndex = 76;
            this.lblDevalide.Text = "Dévalidation Temporaire";
            this.lblDevalide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtComment
            // 
            this.txtComment.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtComment.ForeColor = System.Drawing.Color.Blue;
            this.txtComment.Location = new System.Drawing.Point(7, 149);
            this.txtComment.MaxLength = 255;
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(328, 66);
            this.txtComment.TabIndex = 2;
            this.txtComment.Tag = "comment_cli";
            this.txtComment.Click += new System.EventHandler(this.txtNom_Click);
            this.txtComment.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtComment.Enter += new System.EventHandler(this.txt_Enter);
            this.txtComment.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // lblIndicatif
            // 
            this.lblIndicatif.BackColor = System.Drawing.Color.Transparent;
            this.lblIndicatif.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIndicatif.ForeColor = System.Drawing.Color.Maroon;
            this.lblIndicatif.Location = new System.Drawing.Point(115, 392);
            this.lblIndicatif.Name = "lblIndicatif";
            this.lblIndicatif.Size = new System.Drawing.Size(53, 23);
            this.lblIndicatif.TabIndex = 510;
            this.lblIndicatif.Text = "+33";
            this.lblIndicatif.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkGSMHS
            // 
            this.chkGSMHS.BackColor = System.Drawing.Color.Transparent;
            this.chkGSMHS.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkGSMHS.ForeColor = System.Drawing.Color.Red;
            this.chkGSMHS.Location = new System.Drawing.Point(61, 513);
            this.chkGSMHS.Name = "chkGSMHS";
            this.chkGSMHS.Size = new System.Drawing.Size(170, 26);
            this.chkGSMHS.TabIndex = 1;
            this.chkGSMHS.TabStop = false;
            this.chkGSMHS.Tag = "gsm_invalide_cli";
            this.chkGSMHS.Text = "Port. Invalide";
            this.chkGSMHS.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkGSMHS.UseVisualStyleBackColor = false;
            this.chkGSMHS.CheckedChanged += new System.EventHandler(this.chkGSMHS_CheckedChanged);
            // 
            // txtPortable
            // 
            this.txtPortable.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPortable.ForeColor = System.Drawing.Color.FromArgb(0, 64, 64);
            this.txtPortable.Location = new System.Drawing.Point(174, 387);
            this.txtPortable.MaxLength = 16;
            this.txtPortable.Name = "txtPortable";
            this.txtPortable.Size = new System.Drawing.Size(142, 32);
            this.txtPortable.TabIndex = 8;
            this.txtPortable.Tag = "gsm_cli";
            this.txtPortable.Click += new System.EventHandler(this.txtNom_Click);
            this.txtPortable.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtPortable.Enter += new System.EventHandler(this.txt_Enter);
            this.txtPortable.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // lblPortable
            // 
            this.lblPortable.BackColor = System.Drawing.Color.Transparent;
            this.lblPortable.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPortable.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblPortable.Location = new System.Drawing.Point(56, 392);
            this.lblPortable.Name = "lblPortable";
            this.lblPortable.Size = new System.Drawing.Size(53, 23);
            this.lblPortable.TabIndex = 509;
            this.lblPortable.Text = "Portable";
            this.lblPortable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMail
            // 
            this.txtMail.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtMail.Font = new System.Drawing.Font("Palatino Linotype", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMail.ForeColor = System.Drawing.Color.FromArgb(0, 64, 64);
            this.txtMail.Location = new System.Drawing.Point(112, 427);
            this.txtMail.MaxLength = 100;
            this.txtMail.Name = "txtMail";
            this.txtMail.Size = new System.Drawing.Size(377, 36);
            this.txtMail.TabIndex = 9;
            this.txtMail.Tag = "mail_cli";
            this.txtMail.Click += new System.EventHandler(this.txtNom_Click);
            this.txtMail.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtMail.Enter += new System.EventHandler(this.txt_Enter);
            this.txtMail.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // lblMail
            // 
            this.lblMail.BackColor = System.Drawing.Color.Transparent;
            this.lblMail.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMail.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblMail.Location = new System.Drawing.Point(50, 429);
            this.lblMail.Name = "lblMail";
            this.lblMail.Size = new System.Drawing.Size(59, 31);
            this.lblMail.TabIndex = 70;
            this.lblMail.Text = "Mail";
            this.lblMail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCommentTitre
            // 
            this.lblCommentTitre.BackColor = System.Drawing.Color.Transparent;
            this.lblCommentTitre.Font = new System.Drawing.Font("Arial Rounded MT Bold", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCommentTitre.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblCommentTitre.Location = new System.Drawing.Point(9, 124);
            this.lblCommentTitre.Name = "lblCommentTitre";
            this.lblCommentTitre.Size = new System.Drawing.Size(152, 21);
            this.lblCommentTitre.TabIndex = 59;
            this.lblCommentTitre.Text = "Commentaires";
            // 
            // chkMailHS
            // 
            this.chkMailHS.BackColor = System.Drawing.Color.Transparent;
            this.chkMailHS.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMailHS.ForeColor = System.Drawing.Color.Red;
            this.chkMailHS.Location = new System.Drawing.Point(61, 478);
            this.chkMailHS.Name = "chkMailHS";
            this.chkMailHS.Size = new System.Drawing.Size(200, 29);
            this.chkMailHS.TabIndex = 4;
            this.chkMailHS.TabStop = false;
            this.chkMailHS.Tag = "mail_invalide_cli";
            this.chkMailHS.Text = "E-Mail Invalide";
            this.chkMailHS.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkMailHS.UseVisualStyleBackColor = false;
            this.chkMailHS.CheckedChanged += new System.EventHandler(this.chkMailHS_CheckedChanged);
            // 
            // lblDateNpai
            // 
            this.lblDateNpai.BackColor = System.Drawing.Color.Red;
            this.lblDateNpai.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateNpai.ForeColor = System.Drawing.Color.White;
            this.lblDateNpai.Location = new System.Drawing.Point(337, 511);
            this.lblDateNpai.Name = "lblDateNpai";
            this.lblDateNpai.Size = new System.Drawing.Size(134, 26);
            this.lblDateNpai.TabIndex = 93;
            this.lblDateNpai.Tag = "date_npai_cli";
            this.lblDateNpai.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDateNpaiTitre
            // 
            this.lblDateNpaiTitre.AutoSize = true;
            this.lblDateNpaiTitre.BackColor = System.Drawing.Color.Transparent;
            this.lblDateNpaiTitre.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateNpaiTitre.ForeColor = System.Drawing.Color.Maroon;
            this.lblDateNpaiTitre.Location = new System.Drawing.Point(309, 512);
            this.lblDateNpaiTitre.Name = "lblDateNpaiTitre";
            this.lblDateNpaiTitre.Size = new System.Drawing.Size(28, 25);
            this.lblDateNpaiTitre.TabIndex = 4;
            this.lblDateNpaiTitre.Text = "le";
            this.lblDateNpaiTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDateNpaiTitre.Visible = false;
            // 
            // chkNPAI
            // 
            this.chkNPAI.BackColor = System.Drawing.Color.Transparent;
            this.chkNPAI.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkNPAI.ForeColor = System.Drawing.Color.Red;
            this.chkNPAI.Location = new System.Drawing.Point(288, 476);
            this.chkNPAI.Name = "chkNPAI";
            this.chkNPAI.Size = new System.Drawing.Size(201, 33);
            this.chkNPAI.TabIndex = 16;
            this.chkNPAI.TabStop = false;
            this.chkNPAI.Tag = "npai_cli";
            this.chkNPAI.Text = "Adresse Invalide";
            this.chkNPAI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkNPAI.UseVisualStyleBackColor = false;
            this.chkNPAI.CheckedChanged += new System.EventHandler(this.chkNPAI_CheckedChanged);
            // 
            // cboVille
            // 
            this.cboVille.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboVille.ForeColor = System.Drawing.Color.Blue;
            this.cboVille.Location = new System.Drawing.Point(112, 298);
            this.cboVille.MaxDropDownItems = 100;
            this.cboVille.MaxLength = 30;
            this.cboVille.Name = "cboVille";
            this.cboVille.Size = new System.Drawing.Size(377, 32);
            this.cboVille.Sorted = true;
            this.cboVille.TabIndex = 6;
            this.cboVille.Tag = "ville_cli";
            this.cboVille.SelectedIndexChanged += new System.EventHandler(this.cboVille_SelectedIndexChanged);
            this.cboVille.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.cboVille.Click += new System.EventHandler(this.txtNom_Click);
            this.cboVille.Enter += new System.EventHandler(this.txt_Enter);
            this.cboVille.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // txtAdresse
            // 
            this.txtAdresse.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAdresse.ForeColor = System.Drawing.Color.Blue;
            this.txtAdresse.Location = new System.Drawing.Point(112, 171);
            this.txtAdresse.MaxLength = 45;
            this.txtAdresse.Name = "txtAdresse";
            this.txtAdresse.Size = new System.Drawing.Size(377, 32);
            this.txtAdresse.TabIndex = 3;
            this.txtAdresse.Tag = "adresse_cli";
            this.txtAdresse.Click += new System.EventHandler(this.txtNom_Click);
            this.txtAdresse.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtAdresse.Enter += new System.EventHandler(this.txt_Enter);
            this.txtAdresse.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // txtCodePostal
            // 
            this.txtCodePostal.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodePostal.ForeColor = System.Drawing.Color.Blue;
            this.txtCodePostal.Location = new System.Drawing.Point(112, 254);
            this.txtCodePostal.MaxLength = 5;
            this.txtCodePostal.Name = "txtCodePostal";
            this.txtCodePostal.Size = new System.Drawing.Size(71, 32);
            this.txtCodePostal.TabIndex = 5;
            this.txtCodePostal.Tag = "cp_cli";
            this.txtCodePostal.Click += new System.EventHandler(this.txtNom_Click);
            this.txtCodePostal.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtCodePostal.Enter += new System.EventHandler(this.txt_Enter);
            this.txtCodePostal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCodePostal_KeyUp);
            this.txtCodePostal.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // cboPays
            // 
            this.cboPays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPays.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPays.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.cboPays.FormattingEnabled = true;
            this.cboPays.Location = new System.Drawing.Point(112, 345);
            this.cboPays.MaxDropDownItems = 100;
            this.cboPays.Name = "cboPays";
            this.cboPays.Size = new System.Drawing.Size(204, 32);
            this.cboPays.TabIndex = 7;
            this.cboPays.TabStop = false;
            this.cboPays.Tag = "pays_cli";
            this.cboPays.SelectedIndexChanged += new System.EventHandler(this.cboPays_SelectedIndexChanged);
            // 
            // lblVille
            // 
            this.lblVille.BackColor = System.Drawing.Color.Transparent;
            this.lblVille.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVille.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblVille.Location = new System.Drawing.Point(48, 298);
            this.lblVille.Name = "lblVille";
            this.lblVille.Size = new System.Drawing.Size(61, 32);
            this.lblVille.TabIndex = 84;
            this.lblVille.Text = "Ville";
            this.lblVille.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPays
            // 
            this.lblPays.BackColor = System.Drawing.Color.Transparent;
            this.lblPays.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPays.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblPays.Location = new System.Drawing.Point(39, 347);
            this.lblPays.Name = "lblPays";
            this.lblPays.Size = new System.Drawing.Size(70, 29);
            this.lblPays.TabIndex = 90;
            this.lblPays.Text = "Pays";
            this.lblPays.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCodePostal
            // 
            this.lblCodePostal.BackColor = System.Drawing.Color.Transparent;
            this.lblCodePostal.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodePostal.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblCodePostal.Location = new System.Drawing.Point(39, 254);
            this.lblCodePostal.Name = "lblCodePostal";
            this.lblCodePostal.Size = new System.Drawing.Size(70, 33);
            this.lblCodePostal.TabIndex = 83;
            this.lblCodePostal.Text = "CP";
            this.lblCodePostal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAdresseSuite
            // 
            this.lblAdresseSuite.BackColor = System.Drawing.Color.Transparent;
            this.lblAdresseSuite.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdresseSuite.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblAdresseSuite.Location = new System.Drawing.Point(47, 211);
            this.lblAdresseSuite.Name = "lblAdresseSuite";
            this.lblAdresseSuite.Size = new System.Drawing.Size(62, 36);
            this.lblAdresseSuite.TabIndex = 82;
            this.lblAdresseSuite.Text = "Suite";
            this.lblAdresseSuite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAdresseSuite
            // 
            this.txtAdresseSuite.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAdresseSuite.ForeColor = System.Drawing.Color.Blue;
            this.txtAdresseSuite.Location = new System.Drawing.Point(112, 213);
            this.txtAdresseSuite.MaxLength = 45;
            this.txtAdresseSuite.Name = "txtAdresseSuite";
            this.txtAdresseSuite.Size = new System.Drawing.Size(377, 32);
            this.txtAdresseSuite.TabIndex = 4;
            this.txtAdresseSuite.Tag = "adresse_2_cli";
            this.txtAdresseSuite.Click += new System.EventHandler(this.txtNom_Click);
            this.txtAdresseSuite.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtAdresseSuite.Enter += new System.EventHandler(this.txt_Enter);
            this.txtAdresseSuite.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // lblAdresse
            // 
            this.lblAdresse.BackColor = System.Drawing.Color.Transparent;
            this.lblAdresse.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdresse.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblAdresse.Location = new System.Drawing.Point(17, 171);
            this.lblAdresse.Name = "lblAdresse";
            this.lblAdresse.Size = new System.Drawing.Size(92, 33);
            this.lblAdresse.TabIndex = 81;
            this.lblAdresse.Text = "Adresse";
            this.lblAdresse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlGen
            // 
            this.pnlGen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGen.Controls.Add(this.lblIndicatif);
            this.pnlGen.Controls.Add(this.lblDateNpai);
            this.pnlGen.Controls.Add(this.chkGSMHS);
            this.pnlGen.Controls.Add(this.cboTypeFidelisation);
            this.pnlGen.Controls.Add(this.lblFidelite);
            this.pnlGen.Controls.Add(this.txtPortable);
            this.pnlGen.Controls.Add(this.txtMail);
            this.pnlGen.Controls.Add(this.lblPortable);
            this.pnlGen.Controls.Add(this.lblMail);
            this.pnlGen.Controls.Add(this.chkMailHS);
            this.pnlGen.Controls.Add(this.lblDateNpaiTitre);
            this.pnlGen.Controls.Add(this.lblFormatDateNaissance);
            this.pnlGen.Controls.Add(this.chkNPAI);
            this.pnlGen.Controls.Add(this.cboVille);
            this.pnlGen.Controls.Add(this.txtAdresse);
            this.pnlGen.Controls.Add(this.txtCodePostal);
            this.pnlGen.Controls.Add(this.txtAge);
            this.pnlGen.Controls.Add(this.cboPays);
            this.pnlGen.Controls.Add(this.lblAge);
            this.pnlGen.Controls.Add(this.lblVille);
            this.pnlGen.Controls.Add(this.txtNaissance);
            this.pnlGen.Controls.Add(this.lblPays);
            this.pnlGen.Controls.Add(this.lblCodePostal);
            this.pnlGen.Controls.Add(this.txtNom);
            this.pnlGen.Controls.Add(this.lblAdresseSuite);
            this.pnlGen.Controls.Add(this.LblCivLib);
            this.pnlGen.Controls.Add(this.txtAdresseSuite);
            this.pnlGen.Controls.Add(this.txtPrenom);
            this.pnlGen.Controls.Add(this.lblAdresse);
            this.pnlGen.Controls.Add(this.cboCivilite);
            this.pnlGen.Controls.Add(this.lblPrenomLib);
            this.pnlGen.Controls.Add(this.lblNom);
            this.pnlGen.Controls.Add(this.lblNaissance);
            this.pnlGen.Location = new System.Drawing.Point(4, 5);
            this.pnlGen.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGen.Name = "pnlGen";
            this.pnlGen.Size = new System.Drawing.Size(509, 552);
            this.pnlGen.TabIndex = 0;
            // 
            // cboTypeFidelisation
            // 
            this.cboTypeFidelisation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTypeFidelisation.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboTypeFidelisation.ForeColor = System.Drawing.Color.Maroon;
            this.cboTypeFidelisation.FormattingEnabled = true;
            this.cboTypeFidelisation.Location = new System.Drawing.Point(288, 6);
            this.cboTypeFidelisation.Name = "cboTypeFidelisation";
            this.cboTypeFidelisation.Size = new System.Drawing.Size(201, 30);
            this.cboTypeFidelisation.TabIndex = 84;
            this.cboTypeFidelisation.Tag = "TypeFidel_cli";
            // 
            // lblFidelite
            // 
            this.lblFidelite.BackColor = System.Drawing.Color.Transparent;
            this.lblFidelite.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFidelite.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblFidelite.Location = new System.Drawing.Point(218, 2);
            this.lblFidelite.Name = "lblFidelite";
            this.lblFidelite.Size = new System.Drawing.Size(83, 39);
            this.lblFidelite.TabIndex = 83;
            this.lblFidelite.Text = "Type";
            this.lblFidelite.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFormatDateNaissance
            // 
            this.lblFormatDateNaissance.BackColor = System.Drawing.Color.Transparent;
            this.lblFormatDateNaissance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFormatDateNaissance.ForeColor = System.Drawing.Color.Gray;
            this.lblFormatDateNaissance.Location = new System.Drawing.Point(252, 128);
            this.lblFormatDateNaissance.Name = "lblFormatDateNaissance";
            this.lblFormatDateNaissance.Size = new System.Drawing.Size(105, 28);
            this.lblFormatDateNaissance.TabIndex = 107;
            this.lblFormatDateNaissance.Text = "(JJMMAAA)";
            this.lblFormatDateNaissance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtAge
            // 
            this.txtAge.BackColor = System.Drawing.Color.White;
            this.txtAge.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAge.ForeColor = System.Drawing.Color.Blue;
            this.txtAge.Location = new System.Drawing.Point(441, 128);
            this.txtAge.MaxLength = 3;
            this.txtAge.Name = "txtAge";
            this.txtAge.ReadOnly = true;
            this.txtAge.Size = new System.Drawing.Size(48, 29);
            this.txtAge.TabIndex = 100;
            this.txtAge.TabStop = false;
            this.txtAge.Tag = "age_cli";
            this.txtAge.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAge
            // 
            this.lblAge.BackColor = System.Drawing.Color.Transparent;
            this.lblAge.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAge.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblAge.Location = new System.Drawing.Point(379, 128);
            this.lblAge.Name = "lblAge";
            this.lblAge.Size = new System.Drawing.Size(56, 29);
            this.lblAge.TabIndex = 102;
            this.lblAge.Text = "Age";
            this.lblAge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtNaissance
            // 
            this.txtNaissance.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNaissance.ForeColor = System.Drawing.Color.Blue;
            this.txtNaissance.Location = new System.Drawing.Point(112, 126);
            this.txtNaissance.MaxLength = 10;
            this.txtNaissance.Name = "txtNaissance";
            this.txtNaissance.Size = new System.Drawing.Size(134, 32);
            this.txtNaissance.TabIndex = 2;
            this.txtNaissance.Tag = "naissance_cli";
            this.txtNaissance.Click += new System.EventHandler(this.txtNom_Click);
            this.txtNaissance.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtNaissance.Enter += new System.EventHandler(this.txt_Enter);
            this.txtNaissance.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // txtNom
            // 
            this.txtNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNom.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNom.ForeColor = System.Drawing.Color.Blue;
            this.txtNom.Location = new System.Drawing.Point(112, 43);
            this.txtNom.MaxLength = 40;
            this.txtNom.Name = "txtNom";
            this.txtNom.Size = new System.Drawing.Size(377, 32);
            this.txtNom.TabIndex = 0;
            this.txtNom.Tag = "nom_cli";
            this.txtNom.Click += new System.EventHandler(this.txtNom_Click);
            this.txtNom.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtNom.Enter += new System.EventHandler(this.txt_Enter);
            this.txtNom.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // LblCivLib
            // 
            this.LblCivLib.BackColor = System.Drawing.Color.Transparent;
            this.LblCivLib.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblCivLib.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.LblCivLib.Location = new System.Drawing.Point(32, 11);
            this.LblCivLib.Name = "LblCivLib";
            this.LblCivLib.Size = new System.Drawing.Size(77, 23);
            this.LblCivLib.TabIndex = 91;
            this.LblCivLib.Text = "Civilité";
            // 
            // txtPrenom
            // 
            this.txtPrenom.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPrenom.ForeColor = System.Drawing.Color.Blue;
            this.txtPrenom.Location = new System.Drawing.Point(112, 83);
            this.txtPrenom.MaxLength = 40;
            this.txtPrenom.Name = "txtPrenom";
            this.txtPrenom.Size = new System.Drawing.Size(377, 32);
            this.txtPrenom.TabIndex = 1;
            this.txtPrenom.Tag = "prenom_cli";
            this.txtPrenom.Click += new System.EventHandler(this.txtNom_Click);
            this.txtPrenom.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtPrenom.Enter += new System.EventHandler(this.txt_Enter);
            this.txtPrenom.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // cboCivilite
            // 
            this.cboCivilite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCivilite.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboCivilite.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.cboCivilite.FormattingEnabled = true;
            this.cboCivilite.Location = new System.Drawing.Point(112, 6);
            this.cboCivilite.Name = "cboCivilite";
            this.cboCivilite.Size = new System.Drawing.Size(81, 32);
            this.cboCivilite.TabIndex = 13;
            this.cboCivilite.TabStop = false;
            this.cboCivilite.Tag = "civilite_cli";
            this.cboCivilite.SelectedIndexChanged += new System.EventHandler(this.cboCivilite_SelectedIndexChanged);
            // 
            // lblPrenomLib
            // 
            this.lblPrenomLib.BackColor = System.Drawing.Color.Transparent;
            this.lblPrenomLib.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrenomLib.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblPrenomLib.Location = new System.Drawing.Point(20, 83);
            this.lblPrenomLib.Name = "lblPrenomLib";
            this.lblPrenomLib.Size = new System.Drawing.Size(89, 30);
            this.lblPrenomLib.TabIndex = 80;
            this.lblPrenomLib.Text = "Prénom";
            this.lblPrenomLib.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNom
            // 
            this.lblNom.BackColor = System.Drawing.Color.Transparent;
            this.lblNom.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNom.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblNom.Location = new System.Drawing.Point(34, 44);
            this.lblNom.Name = "lblNom";
            this.lblNom.Size = new System.Drawing.Size(75, 28);
            this.lblNom.TabIndex = 74;
            this.lblNom.Text = "Nom";
            this.lblNom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNaissance
            // 
            this.lblNaissance.BackColor = System.Drawing.Color.Transparent;
            this.lblNaissance.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNaissance.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblNaissance.Location = new System.Drawing.Point(27, 132);
            this.lblNaissance.Name = "lblNaissance";
            this.lblNaissance.Size = new System.Drawing.Size(82, 22);
            this.lblNaissance.TabIndex = 88;
            this.lblNaissance.Text = "Né le";
            this.lblNaissance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSociete
            // 
            this.txtSociete.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSociete.ForeColor = System.Drawing.Color.Blue;
            this.txtSociete.Location = new System.Drawing.Point(113, 44);
            this.txtSociete.MaxLength = 40;
            this.txtSociete.Name = "txtSociete";
            this.txtSociete.Size = new System.Drawing.Size(222, 32);
            this.txtSociete.TabIndex = 1;
            this.txtSociete.Tag = "societe_cli";
            this.txtSociete.Click += new System.EventHandler(this.txtNom_Click);
            this.txtSociete.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtSociete.Enter += new System.EventHandler(this.txt_Enter);
            this.txtSociete.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // txtFete
            // 
            this.txtFete.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFete.ForeColor = System.Drawing.Color.Blue;
            this.txtFete.Location = new System.Drawing.Point(77, -12);
            this.txtFete.MaxLength = 30;
            this.txtFete.Name = "txtFete";
            this.txtFete.Size = new System.Drawing.Size(91, 21);
            this.txtFete.TabIndex = 104;
            this.txtFete.Tag = "fete_cli";
            this.txtFete.Click += new System.EventHandler(this.txtNom_Click);
            this.txtFete.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtFete.Enter += new System.EventHandler(this.txt_Enter);
            this.txtFete.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // pnlMediasChamps
            // 
            this.pnlMediasChamps.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlMediasChamps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMediasChamps.Controls.Add(this.tabControlMediasChamps);
            this.pnlMediasChamps.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlMediasChamps.Location = new System.Drawing.Point(519, 428);
            this.pnlMediasChamps.Name = "pnlMediasChamps";
            this.pnlMediasChamps.Size = new System.Drawing.Size(607, 130);
            this.pnlMediasChamps.TabIndex = 103;
            this.pnlMediasChamps.Tag = "NO_TAG";
            // 
            // tabControlMediasChamps
            // 
            this.tabControlMediasChamps.Controls.Add(this.tabPageMedias);
            this.tabControlMediasChamps.Controls.Add(this.tabPageChampsPersos);
            this.tabControlMediasChamps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMediasChamps.Location = new System.Drawing.Point(0, 0);
            this.tabControlMediasChamps.Name = "tabControlMediasChamps";
            this.tabControlMediasChamps.SelectedIndex = 0;
            this.tabControlMediasChamps.Size = new System.Drawing.Size(605, 128);
            this.tabControlMediasChamps.TabIndex = 2;
            // 
            // tabPageMedias
            // 
            this.tabPageMedias.Controls.Add(this.ctlMedias);
            this.tabPageMedias.Location = new System.Drawing.Point(4, 24);
            this.tabPageMedias.Name = "tabPageMedias";
            this.tabPageMedias.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMedias.Size = new System.Drawing.Size(597, 100);
            this.tabPageMedias.TabIndex = 0;
            this.tabPageMedias.Text = "Médias reçus";
            this.tabPageMedias.UseVisualStyleBackColor = true;
            // 
            // ctlMedias
            // 
            this.ctlMedias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlMedias.Location = new System.Drawing.Point(3, 3);
            this.ctlMedias.Name = "ctlMedias";
            this.ctlMedias.Size = new System.Drawing.Size(591, 94);
            this.ctlMedias.TabIndex = 1;
            this.ctlMedias.Load += new System.EventHandler(this.ctlMedias_Load);
            // 
            // tabPageChampsPersos
            // 
            this.tabPageChampsPersos.Controls.Add(this.ctlChampsPersos);
            this.tabPageChampsPersos.Location = new System.Drawing.Point(4, 24);
            this.tabPageChampsPersos.Name = "tabPageChampsPersos";
            this.tabPageChampsPersos.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageChampsPersos.Size = new System.Drawing.Size(597, 100);
            this.tabPageChampsPersos.TabIndex = 1;
            this.tabPageChampsPersos.Text = "Champs personnalisés";
            this.tabPageChampsPersos.UseVisualStyleBackColor = true;
            // 
            // ctlChampsPersos
            // 
            this.ctlChampsPersos.BackColor = System.Drawing.Color.LightGray;
            this.ctlChampsPersos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlChampsPersos.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.ctlChampsPersos.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.ctlChampsPersos.Location = new System.Drawing.Point(3, 3);
            this.ctlChampsPersos.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ctlChampsPersos.Name = "ctlChampsPersos";
            this.ctlChampsPersos.Size = new System.Drawing.Size(591, 94);
            this.ctlChampsPersos.TabIndex = 105;
            // 
            // btFicheParent
            // 
            this.btFicheParent.BackColor = System.Drawing.Color.OldLace;
            this.btFicheParent.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btFicheParent.ForeColor = System.Drawing.Color.Navy;
            this.btFicheParent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btFicheParent.Location = new System.Drawing.Point(43, 6);
            this.btFicheParent.Name = "btFicheParent";
            this.btFicheParent.Size = new System.Drawing.Size(150, 73);
            this.btFicheParent.TabIndex = 513;
            this.btFicheParent.Text = "Fiche parent";
            this.toolTip1.SetToolTip(this.btFicheParent, "Ouvrir la fiche Parent");
            this.btFicheParent.UseVisualStyleBackColor = false;
            this.btFicheParent.Click += new System.EventHandler(this.btFicheParent_Click);
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.label19.Location = new System.Drawing.Point(60, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 25);
            this.label19.TabIndex = 101;
            this.label19.Text = "Fête";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSociete
            // 
            this.lblSociete.BackColor = System.Drawing.Color.Transparent;
            this.lblSociete.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSociete.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblSociete.Location = new System.Drawing.Point(7, 44);
            this.lblSociete.Name = "lblSociete";
            this.lblSociete.Size = new System.Drawing.Size(89, 31);
            this.lblSociete.TabIndex = 97;
            this.lblSociete.Text = "Société";
            this.lblSociete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblActivite
            // 
            this.lblActivite.BackColor = System.Drawing.Color.Transparent;
            this.lblActivite.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActivite.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblActivite.Location = new System.Drawing.Point(7, 8);
            this.lblActivite.Name = "lblActivite";
            this.lblActivite.Size = new System.Drawing.Size(89, 27);
            this.lblActivite.TabIndex = 98;
            this.lblActivite.Text = "Activité";
            this.lblActivite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboActivite
            // 
            this.cboActivite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboActivite.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboActivite.ForeColor = System.Drawing.Color.Green;
            this.cboActivite.FormattingEnabled = true;
            this.cboActivite.Location = new System.Drawing.Point(113, 10);
            this.cboActivite.Name = "cboActivite";
            this.cboActivite.Size = new System.Drawing.Size(136, 23);
            this.cboActivite.TabIndex = 0;
            this.cboActivite.TabStop = false;
            this.cboActivite.Tag = "activite_cli";
            // 
            // lblGroupe
            // 
            this.lblGroupe.BackColor = System.Drawing.Color.Transparent;
            this.lblGroupe.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupe.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblGroupe.Location = new System.Drawing.Point(10, 87);
            this.lblGroupe.Name = "lblGroupe";
            this.lblGroupe.Size = new System.Drawing.Size(81, 24);
            this.lblGroupe.TabIndex = 93;
            this.lblGroupe.Text = "Groupe";
            this.lblGroupe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cboGroupe
            // 
            this.cboGroupe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroupe.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboGroupe.ForeColor = System.Drawing.Color.Green;
            this.cboGroupe.FormattingEnabled = true;
            this.cboGroupe.Location = new System.Drawing.Point(113, 88);
            this.cboGroupe.Name = "cboGroupe";
            this.cboGroupe.Size = new System.Drawing.Size(111, 23);
            this.cboGroupe.TabIndex = 14;
            this.cboGroupe.TabStop = false;
            this.cboGroupe.Tag = "groupe_cli";
            // 
            // txtTwitter
            // 
            this.txtTwitter.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtTwitter.Font = new System.Drawing.Font("Palatino Linotype", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTwitter.ForeColor = System.Drawing.Color.FromArgb(0, 64, 64);
            this.txtTwitter.Location = new System.Drawing.Point(14, 69);
            this.txtTwitter.MaxLength = 60;
            this.txtTwitter.Name = "txtTwitter";
            this.txtTwitter.Size = new System.Drawing.Size(262, 24);
            this.txtTwitter.TabIndex = 3;
            this.txtTwitter.Tag = "twitter_cli";
            this.txtTwitter.Click += new System.EventHandler(this.txtNom_Click);
            this.txtTwitter.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtTwitter.Enter += new System.EventHandler(this.txt_Enter);
            this.txtTwitter.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.Color.Transparent;
            this.label28.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.ForeColor = System.Drawing.Color.SteelBlue;
            this.label28.Location = new System.Drawing.Point(14, 10);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(109, 15);
            this.label28.TabIndex = 503;
            this.label28.Text = "Adresse facebook";
            // 
            // txtFaceBook
            // 
            this.txtFaceBook.Font = new System.Drawing.Font("Palatino Linotype", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFaceBook.ForeColor = System.Drawing.Color.FromArgb(0, 64, 64);
            this.txtFaceBook.Location = new System.Drawing.Point(14, 26);
            this.txtFaceBook.MaxLength = 60;
            this.txtFaceBook.Name = "txtFaceBook";
            this.txtFaceBook.Size = new System.Drawing.Size(262, 24);
            this.txtFaceBook.TabIndex = 2;
            this.txtFaceBook.Tag = "facebook_cli";
            this.txtFaceBook.Click += new System.EventHandler(this.txtNom_Click);
            this.txtFaceBook.TextChanged += new System.EventHandler(this.txt_TextChanged);
            this.txtFaceBook.Enter += new System.EventHandler(this.txt_Enter);
            this.txtFaceBook.Leave += new System.EventHandler(this.txt_Leave);
            // 
            // label38
            // 
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.ForeColor = System.Drawing.Color.SteelBlue;
            this.label38.Location = new System.Drawing.Point(14, 53);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(109, 15);
            this.label38.TabIndex = 504;
            this.label38.Text = "Adresse twitter";
            // 
            // pnlCa
            // 
            this.pnlCa.BackColor = System.Drawing.Color.LightGray;
            this.pnlCa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCa.Controls.Add(this.label31);
            this.pnlCa.Controls.Add(this.label32);
            this.pnlCa.Controls.Add(this.lblPanierMoyen);
            this.pnlCa.Controls.Add(this.lblCAAn);
            this.pnlCa.Location = new System.Drawing.Point(11, 351);
            this.pnlCa.Name = "pnlCa";
            this.pnlCa.Size = new System.Drawing.Size(247, 67);
            this.pnlCa.TabIndex = 77;
            this.pnlCa.Tag = "NO_TAG";
            // 
            // pnlCommands
            // 
            this.pnlCommands.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCommands.Controls.Add(this.pnlCa);
            this.pnlCommands.Controls.Add(this.pnlBadge);
            this.pnlCommands.Controls.Add(this.pnlDates);
            this.pnlCommands.Location = new System.Drawing.Point(868, 6);
            this.pnlCommands.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pnlCommands.Name = "pnlCommands";
            this.pnlCommands.Size = new System.Drawing.Size(272, 421);
            this.pnlCommands.TabIndex = 73;
            // 
            // btEnfant0
            // 
            this.btEnfant0.BackColor = System.Drawing.Color.OldLace;
            this.btEnfant0.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btEnfant0.ForeColor = System.Drawing.Color.Navy;
            this.btEnfant0.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btEnfant0.Location = new System.Drawing.Point(8, 25);
            this.btEnfant0.Name = "btEnfant0";
            this.btEnfant0.Size = new System.Drawing.Size(150, 33);
            this.btEnfant0.TabIndex = 514;
            this.btEnfant0.Text = "Enfant1";
            this.toolTip1.SetToolTip(this.btEnfant0, "Ouvrir la fiche enfant");
            this.btEnfant0.UseVisualStyleBackColor = false;
            this.btEnfant0.Click += new System.EventHandler(this.btEnfant1_Click);
            // 
            // btEnfant2
            // 
            this.btEnfant2.BackColor = System.Drawing.Color.OldLace;
            this.btEnfant2.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btEnfant2.ForeColor = System.Drawing.Color.Navy;
            this.btEnfant2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btEnfant2.Location = new System.Drawing.Point(173, 25);
            this.btEnfant2.Name = "btEnfant2";
            this.btEnfant2.Size = new System.Drawing.Size(150, 33);
            this.btEnfant2.TabIndex = 515;
            this.btEnfant2.Text = "Enfant3";
            this.toolTip1.SetToolTip(this.btEnfant2, "Ouvrir la fiche enfant");
            this.btEnfant2.UseVisualStyleBackColor = false;
            this.btEnfant2.Click += new System.EventHandler(this.btEnfant1_Click);
            // 
            // btEnfant3
            // 
            this.btEnfant3.BackColor = System.Drawing.Color.OldLace;
            this.btEnfant3.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btEnfant3.ForeColor = System.Drawing.Color.Navy;
            this.btEnfant3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btEnfant3.Location = new System.Drawing.Point(173, 70);
            this.btEnfant3.Name = "btEnfant3";
            this.btEnfant3.Size = new System.Drawing.Size(150, 33);
            this.btEnfant3.TabIndex = 517;
            this.btEnfant3.Text = "Enfant4";
            this.toolTip1.SetToolTip(this.btEnfant3, "Ouvrir la fiche enfant");
            this.btEnfant3.UseVisualStyleBackColor = false;
            this.btEnfant3.Click += new System.EventHandler(this.btEnfant1_Click);
            // 
            // btEnfant1
            // 
            this.btEnfant1.BackColor = System.Drawing.Color.OldLace;
            this.btEnfant1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btEnfant1.ForeColor = System.Drawing.Color.Navy;
            this.btEnfant1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btEnfant1.Location = new System.Drawing.Point(8, 70);
            this.btEnfant1.Name = "btEnfant1";
            this.btEnfant1.Size = new System.Drawing.Size(150, 33);
            this.btEnfant1.TabIndex = 516;
            this.btEnfant1.Text = "Enfant2";
            this.toolTip1.SetToolTip(this.btEnfant1, "Ouvrir la fiche enfant");
            this.btEnfant1.UseVisualStyleBackColor = false;
            this.btEnfant1.Click += new System.EventHandler(this.btEnfant1_Click);
            // 
            // btBreakEnfant
            // 
            this.btBreakEnfant.BackColor = System.Drawing.Color.Silver;
            this.btBreakEnfant.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btBreakEnfant.ForeColor = System.Drawing.Color.Navy;
            this.btBreakEnfant.Image = global::ControleFicheClient.Properties.Resources.dialog_cancel1;
            this.btBreakEnfant.Location = new System.Drawing.Point(205, 14);
            this.btBreakEnfant.Name = "btBreakEnfant";
            this.btBreakEnfant.Size = new System.Drawing.Size(66, 61);
            this.btBreakEnfant.TabIndex = 514;
            this.toolTip1.SetToolTip(this.btBreakEnfant, "Supprimer le lient Enfant / Parent");
            this.btBreakEnfant.UseVisualStyleBackColor = false;
            this.btBreakEnfant.Click += new System.EventHandler(this.btBreakEnfant_Click);
            // 
            // btAddEnfant
            // 
            this.btAddEnfant.BackColor = System.Drawing.Color.Silver;
            this.btAddEnfant.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAddEnfant.ForeColor = System.Drawing.Color.Navy;
            this.btAddEnfant.Image = global::ControleFicheClient.Properties.Resources.add;
            this.btAddEnfant.Location = new System.Drawing.Point(178, 69);
            this.btAddEnfant.Name = "btAddEnfant";
            this.btAddEnfant.Size = new System.Drawing.Size(145, 34);
            this.btAddEnfant.TabIndex = 518;
            this.toolTip1.SetToolTip(this.btAddEnfant, "Ajpouter un lient Enfant / Parent");
            this.btAddEnfant.UseVisualStyleBackColor = false;
            this.btAddEnfant.Click += new System.EventHandler(this.btAddEnfant_Click);
            // 
            // btAddEnfantGen
            // 
            this.btAddEnfantGen.BackColor = System.Drawing.Color.OldLace;
            this.btAddEnfantGen.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAddEnfantGen.ForeColor = System.Drawing.Color.Navy;
            this.btAddEnfantGen.Image = global::ControleFicheClient.Properties.Resources.add;
            this.btAddEnfantGen.Location = new System.Drawing.Point(8, 28);
            this.btAddEnfantGen.Name = "btAddEnfantGen";
            this.btAddEnfantGen.Size = new System.Drawing.Size(123, 30);
            this.btAddEnfantGen.TabIndex = 519;
            this.toolTip1.SetToolTip(this.btAddEnfantGen, "Ajpouter un lient Enfant / Parent");
            this.btAddEnfantGen.UseVisualStyleBackColor = false;
            this.btAddEnfantGen.Click += new System.EventHandler(this.btAddEnfantGen_Click);
            // 
            // pnlCont
            // 
            this.pnlCont.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlCont.Controls.Add(this.pnlAddEnfant);
            this.pnlCont.Controls.Add(this.pnlDevalide);
            this.pnlCont.Controls.Add(this.pnlActiviteGroupe);
            this.pnlCont.Controls.Add(this.pnlMediasChamps);
            this.pnlCont.Controls.Add(this.pnlGen);
            this.pnlCont.Controls.Add(this.pnlButtons);
            this.pnlCont.Controls.Add(this.pnlCommands);
            this.pnlCont.Location = new System.Drawing.Point(12, 12);
            this.pnlCont.Name = "pnlCont";
            this.pnlCont.Size = new System.Drawing.Size(1336, 564);
            this.pnlCont.TabIndex = 76;
            this.pnlCont.Tag = "";
            // 
            // pnlAddEnfant
            // 
            this.pnlAddEnfant.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAddEnfant.Controls.Add(this.lblAddEnfant);
            this.pnlAddEnfant.Controls.Add(this.btAddEnfantGen);
            this.pnlAddEnfant.Location = new System.Drawing.Point(722, 356);
            this.pnlAddEnfant.Name = "pnlAddEnfant";
            this.pnlAddEnfant.Size = new System.Drawing.Size(141, 68);
            this.pnlAddEnfant.TabIndex = 520;
            // 
            // lblAddEnfant
            // 
            this.lblAddEnfant.BackColor = System.Drawing.Color.Transparent;
            this.lblAddEnfant.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddEnfant.ForeColor = System.Drawing.Color.Navy;
            this.lblAddEnfant.Location = new System.Drawing.Point(33, 2);
            this.lblAddEnfant.Name = "lblAddEnfant";
            this.lblAddEnfant.Size = new System.Drawing.Size(81, 24);
            this.lblAddEnfant.TabIndex = 520;
            this.lblAddEnfant.Text = "Enfant";
            this.lblAddEnfant.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlActiviteGroupe
            // 
            this.pnlActiviteGroupe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlActiviteGroupe.Controls.Add(this.grpEnfants);
            this.pnlActiviteGroupe.Controls.Add(this.lblCommentTitre);
            this.pnlActiviteGroupe.Controls.Add(this.txtSociete);
            this.pnlActiviteGroupe.Controls.Add(this.lblSociete);
            this.pnlActiviteGroupe.Controls.Add(this.cboGroupe);
            this.pnlActiviteGroupe.Controls.Add(this.txtComment);
            this.pnlActiviteGroupe.Controls.Add(this.lblGroupe);
            this.pnlActiviteGroupe.Controls.Add(this.cboActivite);
            this.pnlActiviteGroupe.Controls.Add(this.lblActivite);
            this.pnlActiviteGroupe.Location = new System.Drawing.Point(519, 5);
            this.pnlActiviteGroupe.Name = "pnlActiviteGroupe";
            this.pnlActiviteGroupe.Size = new System.Drawing.Size(344, 344);
            this.pnlActiviteGroupe.TabIndex = 1;
            // 
            // grpEnfants
            // 
            this.grpEnfants.Controls.Add(this.pnlParent);
            this.grpEnfants.Controls.Add(this.btAddEnfant);
            this.grpEnfants.Controls.Add(this.btEnfant3);
            this.grpEnfants.Controls.Add(this.btEnfant1);
            this.grpEnfants.Controls.Add(this.btEnfant2);
            this.grpEnfants.Controls.Add(this.btEnfant0);
            this.grpEnfants.Font = new System.Drawing.Font("Arial Narrow", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpEnfants.ForeColor = System.Drawing.Color.Navy;
            this.grpEnfants.Location = new System.Drawing.Point(6, 224);
            this.grpEnfants.Name = "grpEnfants";
            this.grpEnfants.Size = new System.Drawing.Size(329, 110);
            this.grpEnfants.TabIndex = 514;
            this.grpEnfants.TabStop = false;
            this.grpEnfants.Text = "Enfants";
            this.grpEnfants.Visible = false;
            // 
            // pnlParent
            // 
            this.pnlParent.Controls.Add(this.btBreakEnfant);
            this.pnlParent.Controls.Add(this.btFicheParent);
            this.pnlParent.Location = new System.Drawing.Point(8, 25);
            this.pnlParent.Name = "pnlParent";
            this.pnlParent.Size = new System.Drawing.Size(315, 85);
            this.pnlParent.TabIndex = 515;
            // 
            // pnlHide
            // 
            this.pnlHide.Controls.Add(this.btSaisieCheque);
            this.pnlHide.Controls.Add(this.label28);
            this.pnlHide.Controls.Add(this.label38);
            this.pnlHide.Controls.Add(this.txtFaceBook);
            this.pnlHide.Controls.Add(this.txtTwitter);
            this.pnlHide.Controls.Add(this.txtFete);
            this.pnlHide.Controls.Add(this.label19);
            this.pnlHide.Location = new System.Drawing.Point(671, 569);
            this.pnlHide.Name = "pnlHide";
            this.pnlHide.Size = new System.Drawing.Size(200, 100);
            this.pnlHide.TabIndex = 505;
            this.pnlHide.Visible = false;
            // 
            // ctlClavier
            // 
            this.ctlClavier.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ctlClavier.BackGroundColorButtonsAlpha = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsControl = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsNumeric = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorButtonsSpecial = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorControlAlpha = System.Drawing.Color.Gainsboro;
            this.ctlClavier.BackGroundColorControlNumeric = System.Drawing.Color.Gainsboro;
            this.ctlClavier.DisplayZoneTexte = true;
            this.ctlClavier.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ctlClavier.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctlClavier.ForeGroundColorButtonsAlpha = System.Drawing.Color.SteelBlue;
            this.ctlClavier.ForeGroundColorButtonsControl = System.Drawing.Color.SteelBlue;
            this.ctlClavier.ForeGroundColorButtonsNumeric = System.Drawing.Color.Navy;
            this.ctlClavier.ForeGroundColorButtonsSpecial = System.Drawing.Color.Navy;
            this.ctlClavier.isNumeric = false;
            this.ctlClavier.Location = new System.Drawing.Point(0, 533);
            this.ctlClavier.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ctlClavier.MaxLength = 32767;
            this.ctlClavier.Name = "ctlClavier";
            this.ctlClavier.Size = new System.Drawing.Size(1346, 285);
            this.ctlClavier.TabIndex = 75;
            this.ctlClavier.TabStop = false;
            this.ctlClavier.Tag = "NO_TAG";
            this.ctlClavier.Value = "";
            this.ctlClavier.BoutonKey_Click += new global::ControleClavierAlphaSpace.ControleClavierAlpha.ButtonClickHandler(this.ctlAlpha_BoutonKey_Click);
            this.ctlClavier.BoutonKey_Move += new global::ControleClavierAlphaSpace.ControleClavierAlpha.ButtonMoveHandler(this.ctlAlpha_BoutonKey_Move);
            this.ctlClavier.TabIndexChanged += new System.EventHandler(this.txt_TextChanged);
            this.ctlClavier.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ctlClavier_KeyUp);
            // 
            // ctlAskBadge
            // 
            this.ctlAskBadge.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlAskBadge.Location = new System.Drawing.Point(107, 713);
            this.ctlAskBadge.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ctlAskBadge.Name = "ctlAskBadge";
            this.ctlAskBadge.Size = new System.Drawing.Size(119, 98);
            this.ctlAskBadge.TabIndex = 514;
            this.ctlAskBadge.Visible = false;
            // 
            // ctlClientFidelisation
            // 
            this.ctlClientFidelisation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlClientFidelisation.Location = new System.Drawing.Point(107, 609);
            this.ctlClientFidelisation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ctlClientFidelisation.Name = "ctlClientFidelisation";
            this.ctlClientFidelisation.Size = new System.Drawing.Size(175, 77);
            this.ctlClientFidelisation.TabIndex = 513;
            this.ctlClientFidelisation.Visible = false;
            // 
            // frmFicheClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1346, 818);
            this.Controls.Add(this.ctlAskBadge);
            this.Controls.Add(this.ctlClientFidelisation);
            this.Controls.Add(this.pnlCont);
            this.Controls.Add(this.ctlClavier);
            this.Controls.Add(this.pnlPhoto);
            this.Controls.Add(this.pnlHide);
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "frmFicheClient";
            this.ShowInTaskbar = false;
            this.Text = "Fiche Client";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.frmFicheClient_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFicheClient_FormClosing);
            this.Shown += new System.EventHandler(this.frmFicheClient_Shown);
            this.SizeChanged += new System.EventHandler(this.frmFicheClient_SizeChanged);
            this.pnlBadge.ResumeLayout(false);
            this.pnlBadge.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picpoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSolde)).EndInit();
            this.pnlDates.ResumeLayout(false);
            this.pnlDates.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlCommandFidel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btSave)).EndInit();
            this.pnlPhoto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
            this.pnlDevalide.ResumeLayout(false);
            this.pnlGen.ResumeLayout(false);
            this.pnlGen.PerformLayout();
            this.pnlMediasChamps.ResumeLayout(false);
            this.tabControlMediasChamps.ResumeLayout(false);
            this.tabPageMedias.ResumeLayout(false);
            this.tabPageChampsPersos.ResumeLayout(false);
            this.pnlCa.ResumeLayout(false);
            this.pnlCa.PerformLayout();
            this.pnlCommands.ResumeLayout(false);
            this.pnlCont.ResumeLayout(false);
            this.pnlAddEnfant.ResumeLayout(false);
            this.pnlActiviteGroupe.ResumeLayout(false);
            this.pnlActiviteGroupe.PerformLayout();
            this.grpEnfants.ResumeLayout(false);
            this.pnlParent.ResumeLayout(false);
            this.pnlHide.ResumeLayout(false);
            this.pnlHide.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label LblCivLib;
        private System.Windows.Forms.ComboBox cboCivilite;
        private System.Windows.Forms.ComboBox cboPays;
        private System.Windows.Forms.Label lblPays;
        private System.Windows.Forms.Label lblNaissance;
        private System.Windows.Forms.ComboBox cboVille;
        private System.Windows.Forms.Label lblNom;
        private System.Windows.Forms.TextBox txtAdresseSuite;
        private System.Windows.Forms.TextBox txtNom;
        private System.Windows.Forms.Label lblPrenomLib;
        private System.Windows.Forms.Label lblAdresse;
        private System.Windows.Forms.TextBox txtPrenom;
        private System.Windows.Forms.Label lblAdresseSuite;
        private System.Windows.Forms.Label lblCodePostal;
        private System.Windows.Forms.Label lblVille;
        private System.Windows.Forms.TextBox txtCodePostal;
        private System.Windows.Forms.TextBox txtAdresse;
        private System.Windows.Forms.Panel pnlGen;
        private System.Windows.Forms.Button btSaisieCheque;
        private System.Windows.Forms.Button btAnnluerDepense;
        private System.Windows.Forms.Panel pnlBadge;
        private System.Windows.Forms.Label lblSolde;
        private System.Windows.Forms.PictureBox picpoints;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.PictureBox picSolde;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lblPoints;
        private System.Windows.Forms.Panel pnlDates;
        private System.Windows.Forms.Label lblCreationDateLib;
        private System.Windows.Forms.Label lblDerniereModLib;
        private System.Windows.Forms.Label lblCreeLe;
        private System.Windows.Forms.Label lblLastVisit;
        private System.Windows.Forms.Label lblModifieLe;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lblCAAn;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lblPanierMoyen;
        private System.Windows.Forms.Button btnAssocierBadge;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtAge;
        private System.Windows.Forms.Label lblAge;
        private System.Windows.Forms.TextBox txtNaissance;
        private System.Windows.Forms.Label lblSociete;
        private System.Windows.Forms.Label lblActivite;
        private System.Windows.Forms.ComboBox cboActivite;
        private System.Windows.Forms.Label lblGroupe;
        private System.Windows.Forms.ComboBox cboGroupe;
        private System.Windows.Forms.Panel pnlMediasChamps;
        private System.Windows.Forms.CheckBox chkGSMHS;
        private System.Windows.Forms.TextBox txtPortable;
        private System.Windows.Forms.Label lblPortable;
        private System.Windows.Forms.TextBox txtMail;
        private System.Windows.Forms.TextBox txtTwitter;
        private System.Windows.Forms.Label lblMail;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label lblCommentTitre;
        private System.Windows.Forms.TextBox txtFaceBook;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.CheckBox chkMailHS;
        private System.Windows.Forms.Label lblDateNpai;
        private System.Windows.Forms.Label lblDateNpaiTitre;
        private System.Windows.Forms.CheckBox chkNPAI;
        private System.Windows.Forms.ComboBox cboTypeFidelisation;
        private System.Windows.Forms.Label lblFidelite;
        private System.Windows.Forms.Panel pnlCa;
        private System.Windows.Forms.Panel pnlCommands;
        private global::ControleClavierAlphaSpace.ControleClavierAlpha ctlClavier;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnHisto;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Panel pnlDevalide;
        private System.Windows.Forms.ComboBox cboStatutClient;
        private System.Windows.Forms.Label lblDevalide;
        private System.Windows.Forms.Panel pnlPhoto;
        private System.Windows.Forms.Button btFichier;
        private System.Windows.Forms.Button btCamera;
        private System.Windows.Forms.PictureBox picPhoto;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Label lblIndicatif;
        private System.Windows.Forms.Button btHelp;
        private System.Windows.Forms.TextBox txtFete;
        private System.Windows.Forms.Label lblFormatDateNaissance;
        private System.Windows.Forms.TextBox txtSociete;
        private System.Windows.Forms.Panel pnlCont;
        private System.Windows.Forms.Panel pnlHide;
        private System.Windows.Forms.Button btQuit1;
        private System.Windows.Forms.Panel pnlActiviteGroupe;
        private System.Windows.Forms.PictureBox btSave;
        private System.Windows.Forms.Label lblSaveText;
        public global::ControleMediasSpace.ControleMedias ctlMedias;
        private global::ControleChampsPersos.ControleChampsPersos ctlChampsPersos;
        private System.Windows.Forms.Button btDeleteClient;
        private System.Windows.Forms.Button btnSimulerBadge;
        private global::ControleClientFidelisation.ControleClientFidelisation ctlClientFidelisation;
        private global::ControleAskBadge.ControleAskBadge ctlAskBadge;
        private System.Windows.Forms.Panel pnlCommandFidel;
        private System.Windows.Forms.Label lblBadge;
        private System.Windows.Forms.Label lblBadgeNum;
        private System.Windows.Forms.Button btFicheParent;
        private System.Windows.Forms.GroupBox grpEnfants;
        private System.Windows.Forms.Button btEnfant3;
        private System.Windows.Forms.Button btEnfant1;
        private System.Windows.Forms.Button btEnfant2;
        private System.Windows.Forms.Button btEnfant0;
        private System.Windows.Forms.Panel pnlParent;
        private System.Windows.Forms.Button btBreakEnfant;
        private System.Windows.Forms.Button btAddEnfant;
        private System.Windows.Forms.Panel pnlAddEnfant;
        private System.Windows.Forms.Label lblAddEnfant;
        private System.Windows.Forms.Button btAddEnfantGen;
        private System.Windows.Forms.TabControl tabControlMediasChamps;
        private System.Windows.Forms.TabPage tabPageMedias;
        private System.Windows.Forms.TabPage tabPageChampsPersos;
    }
}
