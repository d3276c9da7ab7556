/*
 * Login form for the touch or desktop mode. On Load, InitLoad reads the last workstation from
 * WeaponOffice.xml and hands it to InitFidelisation.SetSession. It then sizes the window for the
 * mode and fills the workstation and user lists from the database. Valide passes the three entries
 * to InitFidelisation.ValideLogin. On success it stores the user in the registry and the
 * workstation in the config, then closes. The ctlAlpha touch keyboard stays in step with the
 * entered text box: entering or typing pushes the text to it, and its key events write the text
 * back, move the focus or validate.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BeltaRo;
using AppDataSettingsSpace;
using telroNor;
using Fenetres = BeltaRo.Fenetres;
using RegEdit = BeltaRo.RegEdit;


namespace InterfaceWoCaisse
{
    /// <summary>
    /// Login form. The caller reads IdentificationValide once the form has closed. Every close path
    /// sets or keeps that result.
    /// </summary>
    public class frmLogin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Starts as a default result. Only Valide or the quit button replace it.
        /// </summary>
        public InitFidelisation.ResultValideLogin IdentificationValide = new InitFidelisation.ResultValideLogin();

        /// <summary>
        /// Text box last entered, set by txtPwd_Enter. It is null until then, and the keyboard
        /// handlers ignore keys while it is not a TextBox.
        /// </summary>
        private Control _active_control;
        // Variables privées et constantes...
        private Fenetres _fenetre;
        /// <summary>
        /// Set on the first Activated event and never cleared.
        /// </summary>
        private bool _is_activated = false;
        private RegEdit _regedit = new RegEdit();
        /// <summary>
        /// Read in InitLoad, written in Valide on success, and disposed in frmLogin_FormClosed.
        /// </summary>
        private AppDataSettings _appconfig = new AppDataSettings("WeaponOffice.xml", false);
        /// <summary>
        /// Static, so the MDI form given to the most recently built frmLogin is the one InitLoad
        /// passes to SetSession.
        /// </summary>
        private static Form _frm_mdi;

        #region " VARIABLES - PROPRIETES "

        /// <summary>
        /// Workstation stored by the last successful login. InitListes preselects it only if the
        /// table still lists it.
        /// </summary>
        private string _poste;

        #endregion

        #region " METHODES "

        public frmLogin(Form FrmMdi)
        {

            //' Cet appel est requis par le Concepteur Windows Form.
            InitializeComponent();

            //'Ajoutez une initialisation quelconque après l'appel InitializeComponent()
            _frm_mdi = FrmMdi;

        }

        /// <summary>
        /// On failure the form stays open and the whole password is selected, so the next entry
        /// replaces it. On success the user and the workstation are remembered before closing.
        /// </summary>
        private void Valide()
        {
            // The combo texts are sent as they stand. A list with nothing chosen sends an empty
            // string.
            IdentificationValide = InitFidelisation.ValideLogin(cboPostes.Text, cboUsers.Text, txtPwd.Text);

            if (!IdentificationValide.Ok)
            {
                // Si le mot est incorrect
                System.Windows.Forms.MessageBox.Show(IdentificationValide.ErrorMessage, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtPwd.SelectionStart = 0;
                txtPwd.SelectionLength = txtPwd.TextLength;
                txtPwd.Focus();
            }
            else
            {
                // InitListes reads this value back on the next opening to preselect the user.
                _regedit.SetSettings(System.Windows.Forms.Application.ProductName, "Login", "User", cboUsers.Text);
                // InitLoad reads this "Etablissement" value back as _poste at the next opening.
                _appconfig.SetParameter("Etablissement", cboPostes.Text);
                Close();
            }
        }

        /// <summary>
        /// Appel de toutes les méthodes
        /// </summary>
        public void InitLoad()
        {
            // Lit le dernier poste connecté
            _poste = _appconfig.GetParameter("Etablissement", "");
            // Kept ahead of every read of mySession below.
            InitFidelisation.SetSession(_poste, _frm_mdi);

            // TACTILE
            if (BeltaRo.mySession.Conf.IsTactile)
            {
                // Taille de l'écran
                this.Size = new System.Drawing.Size(1024, 768);
                this.FormBorderStyle = FormBorderStyle.None;

                // A missing or unreadable image file is ignored, and the form is left without a
                // background.
                try
                {
                    // The image name comes from a separate AppDataSettings on the same file, taken
                    // relative to the startup folder. Any load error falls into the empty catch.
                    this.BackgroundImage = Image.FromFile(Application.StartupPath + @"\" + new AppDataSettings("WeaponOffice.xml", false).GetParameter("tactile_fond_ecran", ""));
                }
                catch
                {
                }
            }
            else
            {
                // At 461 pixels high, the touch keyboard placed at y=480 lies outside the window,
                // so only the login panel shows.
                this.Size = new System.Drawing.Size(279, 461);
                // The panel moves to the top-left corner so that it fits the 279×461 window.
                pnlLogin.Left = 0;
                pnlLogin.Top = 0;
                // The buttons are docked at the bottom of the login panel.
                pnlCommand.Dock = DockStyle.Bottom;
            }
            // Comes after the size is chosen, since centring depends on it.
            _fenetre = new Fenetres(this);
            _fenetre.LoadBackGroundImageFromSettings();
            _fenetre.CenterForm();
            InitListes();
        }

        private void InitListes()
        {
            // Written by Valide after a successful login. It defaults to empty when nothing has
            // been stored yet.
            string last_login = _regedit.GetSettings(System.Windows.Forms.Application.ProductName, "Login", "User", "");

            // Ajoute un enregistrement blanc au dessus pour forcer l'avertissement
            cboPostes.Items.Add("");

            // Lit tous les postes distinct
            DataRowCollection Rows = mySession.Cbdd.GetDataRows("SELECT Poste FROM "
                + "parametres_communs WHERE Poste IS NOT NULL AND Poste <> 'ALL' GROUP BY poste");
            // Clear also drops the blank row added above, so only database workstations are
            // listed.
            cboPostes.Items.Clear();
            // GROUP BY returns one row per workstation, so each name appears once. Rows with a
            // null Poste or 'ALL' are filtered out by the query.
            foreach (DataRow Row in Rows)
            {
                cboPostes.Items.Add(Row["Poste"].ToString());
                // On a DropDownList, setting Text selects the matching item. A stored workstation
                // that no longer exists leaves nothing selected.
                if (_poste == Row["Poste"].ToString())
                {
                    cboPostes.Text = _poste;
                    // When the stored workstation is found, the focus skips ahead to the user
                    // list.
                    cboUsers.Focus();
                }
            }

            // Lit tous les users
            Rows = mySession.Cbdd.GetDataRows("SELECT * FROM Utilisateurs");

            // Ajoute un enregistrement blanc au dessus pour forcer l'avertissement
            cboUsers.Items.Clear();
            // The blank first row leaves no user chosen until one is picked. It is then sent to
            // ValideLogin as an empty name.
            cboUsers.Items.Add("");
            foreach (DataRow Row in Rows)
            {
                // Si isSysteme, alors on ne liste pas
                if (Row["system"].ToString() == "0")
                {
                    // Only rows whose system column reads "0" are listed. Any other value keeps
                    // that user out of the list.
                    cboUsers.Items.Add(Row["nom_user"].ToString());
                    // The last user is preselected only if it is still listed.
                    if (last_login == Row["nom_user"].ToString())
                    {
                        cboUsers.Text = last_login;
                    }
                }
            }


        }

        #endregion

        #region " EVENEMENTS "

        /// <summary>
        /// All of the setup runs here, before the form is first shown.
        /// </summary>
        private void frmLogin_Load(object sender, System.EventArgs e)
        {
            InitLoad();
        }

        private void picValide_Click(object sender, System.EventArgs e)
        {
            Valide();
        }

        private void picQuitter_Click(object sender, System.EventArgs e)
        {
            // Marks the result as not valid, so the caller can tell a user interruption from a
            // login.
            IdentificationValide = new InitFidelisation.ResultValideLogin(false, "Interruption utilisateur");
            Close();
        }

        /// <summary>
        /// Together with cboUsers_SelectedIndexChanged, this walks the focus from workstation to
        /// user to password as each choice is made.
        /// </summary>
        private void cboPostes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cboUsers.Focus();
        }

        private void cboUsers_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            txtPwd.Focus();
        }

        private void frmLogin_Activated(object sender, System.EventArgs e)
        {
            // Activated fires each time the form regains focus. The flag keeps the password focus
            // to the first activation only.
            if (_is_activated) return;
            _is_activated = true;

            txtPwd.Focus();
        }

        private void frmLogin_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Any close, validated or not, disposes the session database object and the config.
            mySession.Cbdd.Dispose();
            _appconfig.Dispose();
        }

        private void txtPwd_Enter(object sender, EventArgs e)
        {
            // The remembered control receives the touch keyboard keys. The keyboard starts from
            // its current text.
            _active_control = (Control)sender;
            if (sender is TextBox)
            {
                TextBox txt = (TextBox)sender;
                ctlAlpha.Value = txt.Text;
            }
        }

        /// <summary>
        /// Physical typing is mirrored into the keyboard display after each key release.
        /// </summary>
        private void txtPwd_KeyUp(object sender, KeyEventArgs e)
        {
            // Only txtPwd is wired to this handler, so the cast always finds a TextBox.
            TextBox txt = (TextBox)sender;
            ctlAlpha.Value = txt.Text;
        }

        private void txtPwd_MouseClick(object sender, MouseEventArgs e)
        {
            // Passes the caret position so touch edits start where the user clicked.
            ctlAlpha.MouseClickStart(((TextBox)sender).SelectionStart);
        }

        /// <summary>
        /// The keyboard sends the whole text and the selection. Nothing happens while no text box
        /// has been entered.
        /// </summary>
        private void ctlAlpha_BoutonKey_Click(object sender, telroNor.ControleClavierAlpha.ControlClavierEventArgs e)
        {
            if (!(_active_control is TextBox)) return;
            ((TextBox)_active_control).Text = e.Text;
            if (_active_control is TextBox)
            {
                TextBox ctlText = (TextBox)(_active_control);
                // Caret and selection are taken from the keyboard's event values, so later key
                // presses continue from the same place.
                ctlText.SelectionStart = e.SelStart;
                ctlText.SelectionLength = e.SelEnd;
            }
            // Focus goes back to the edited text box after each key.
            _active_control.Focus();
        }

        /// <summary>
        /// suppression, change de control, entrée ...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctlAlpha_BoutonKey_Move(object sender, telroNor.ControleClavierAlpha.ControlClavierEventArgs e)
        {
            // Enter on the touch keyboard validates, like btValid.
            if (e.KeyMotion == telroNor.ControleClavierAlpha.KeyMotion.ENTER)
            {
                // On failure, Valide leaves the form open with the password selected. The return
                // skips the focus move below.
                Valide();
                return;
            }

            // BACK moves to the previous tab stop and any other motion to the next, wrapping
            // around.
            bool is_bwd = (e.KeyMotion == telroNor.ControleClavierAlpha.KeyMotion.BACK) ? true : false;
            // The arguments are direction, tab stops only, nested controls included and
            // wrap-around. From the last tab stop, a forward move goes back to the first one.
            SelectNextControl(_active_control, !is_bwd, true, true, true);
        }


        // End of Method ctlAlpha_BoutonKey_Move

        #endregion

        #region " Codes générés par le Concepteur Windows Form "

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel pnlCommand;
        private System.Windows.Forms.Label lblTitrePoste;
        private System.Windows.Forms.ComboBox cboPostes;
        private System.Windows.Forms.GroupBox grpUser;
        private System.Windows.Forms.Label lblTitreUser;
        private System.Windows.Forms.ComboBox cboUsers;
        private System.Windows.Forms.Button btQuit;
        private System.Windows.Forms.Button btValid;
        private System.Windows.Forms.Panel pnlLogin;
        private telroNor.ControleClavierAlpha ctlAlpha;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton is btValid and CancelButton is btQuit, so Enter runs Valide and Escape runs
        /// picQuitter_Click, which marks the result as an interruption.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            this.lblTitre = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlCommand = new System.Windows.Forms.Panel();
            this.btQuit = new System.Windows.Forms.Button();
            this.btValid = new System.Windows.Forms.Button();
            this.lblTitrePoste = new System.Windows.Forms.Label();
            this.cboPostes = new System.Windows.Forms.ComboBox();
            this.grpUser = new System.Windows.Forms.GroupBox();
            this.lblTitreUser = new System.Windows.Forms.Label();
            this.cboUsers = new System.Windows.Forms.ComboBox();
            this.pnlLogin = new System.Windows.Forms.Panel();
            this.ctlAlpha = new telroNor.ControleClavierAlpha();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlCommand.SuspendLayout();
            this.grpUser.SuspendLayout();
            this.pnlLogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitre
            // 
            this.lblTitre.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblTitre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.Location = new System.Drawing.Point(26, 91);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(189, 23);
            this.lblTitre.TabIndex = 0;
            this.lblTitre.Text = "Mot de passe";
            this.lblTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPwd
            // 
            this.txtPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.txtPwd.ForeColor = System.Drawing.Color.Red;
            this.txtPwd.Location = new System.Drawing.Point(26, 113);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(189, 26);
            this.txtPwd.TabIndex = 2;
            this.txtPwd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPwd.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtPwd_MouseClick);
            this.txtPwd.Enter += new System.EventHandler(this.txtPwd_Enter);
            this.txtPwd.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPwd_KeyUp);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(86, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 69);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // pnlCommand
            // 
            this.pnlCommand.BackColor = System.Drawing.Color.LightCoral;
            this.pnlCommand.Controls.Add(this.btQuit);
            this.pnlCommand.Controls.Add(this.btValid);
            this.pnlCommand.Location = new System.Drawing.Point(6, 341);
            this.pnlCommand.Name = "pnlCommand";
            this.pnlCommand.Size = new System.Drawing.Size(276, 76);
            this.pnlCommand.TabIndex = 6;
            // 
            // btQuit
            // 
            this.btQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btQuit.Image = global::InterfaceWoCaisse.Properties.Resources.Annuler;
            this.btQuit.Location = new System.Drawing.Point(187, 7);
            this.btQuit.Name = "btQuit";
            this.btQuit.Size = new System.Drawing.Size(75, 65);
            this.btQuit.TabIndex = 1;
            this.btQuit.UseVisualStyleBackColor = true;
            this.btQuit.Click += new System.EventHandler(this.picQuitter_Click);
            // 
            // btValid
            // 
            this.btValid.Image = global::InterfaceWoCaisse.Properties.Resources.Accepter;
            this.btValid.Location = new System.Drawing.Point(12, 7);
            this.btValid.Name = "btValid";
            this.btValid.Size = new System.Drawing.Size(75, 65);
            this.btValid.TabIndex = 0;
            this.btValid.UseVisualStyleBackColor = true;
            this.btValid.Click += new System.EventHandler(this.picValide_Click);
            // 
            // lblTitrePoste
            // 
            this.lblTitrePoste.BackColor = System.Drawing.Color.OldLace;
            this.lblTitrePoste.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitrePoste.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitrePoste.Location = new System.Drawing.Point(51, 98);
            this.lblTitrePoste.Name = "lblTitrePoste";
            this.lblTitrePoste.Size = new System.Drawing.Size(189, 23);
            this.lblTitrePoste.TabIndex = 7;
            this.lblTitrePoste.Text = "Poste";
            this.lblTitrePoste.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboPostes
            // 
            this.cboPostes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPostes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.cboPostes.ForeColor = System.Drawing.Color.FromArgb(128, 64, 0);
            this.cboPostes.FormattingEnabled = true;
            this.cboPostes.Location = new System.Drawing.Point(51, 120);
            this.cboPostes.Name = "cboPostes";
            this.cboPostes.Size = new System.Drawing.Size(189, 28);
            this.cboPostes.TabIndex = 0;
            this.cboPostes.SelectedIndexChanged += new System.EventHandler(this.cboPostes_SelectedIndexChanged);
            // 
            // grpUser
            // 
            this.grpUser.Controls.Add(this.lblTitreUser);
            this.grpUser.Controls.Add(this.cboUsers);
            this.grpUser.Controls.Add(this.lblTitre);
            this.grpUser.Controls.Add(this.txtPwd);
            this.grpUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpUser.Location = new System.Drawing.Point(27, 163);
            this.grpUser.Name = "grpUser";
            this.grpUser.Size = new System.Drawing.Size(235, 154);
            this.grpUser.TabIndex = 9;
            this.grpUser.TabStop = false;
            this.grpUser.Text = "Utilisateur";
            // 
            // lblTitreUser
            // 
            this.lblTitreUser.BackColor = System.Drawing.Color.OldLace;
            this.lblTitreUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitreUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitreUser.Location = new System.Drawing.Point(26, 29);
            this.lblTitreUser.Name = "lblTitreUser";
            this.lblTitreUser.Size = new System.Drawing.Size(189, 23);
            this.lblTitreUser.TabIndex = 9;
            this.lblTitreUser.Text = "Identifiant";
            this.lblTitreUser.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboUsers
            // 
            this.cboUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUsers.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.cboUsers.ForeColor = System.Drawing.Color.FromArgb(128, 64, 0);
            this.cboUsers.FormattingEnabled = true;
            this.cboUsers.Location = new System.Drawing.Point(26, 51);
            this.cboUsers.Name = "cboUsers";
            this.cboUsers.Size = new System.Drawing.Size(189, 28);
            this.cboUsers.TabIndex = 1;
            this.cboUsers.SelectedIndexChanged += new System.EventHandler(this.cboUsers_SelectedIndexChanged);
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = System.Drawing.Color.Transparent;
            this.pnlLogin.Controls.Add(this.pictureBox1);
            this.pnlLogin.Controls.Add(this.lblTitrePoste);
            this.pnlLogin.Controls.Add(this.pnlCommand);
            this.pnlLogin.Controls.Add(this.cboPostes);
            this.pnlLogin.Controls.Add(this.grpUser);
            this.pnlLogin.Location = new System.Drawing.Point(368, 12);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Size = new System.Drawing.Size(292, 427);
            this.pnlLogin.TabIndex = 10;
            // 
            // ctlAlpha
            // 
            this.ctlAlpha.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ctlAlpha.BackGroundColorButtonsAlpha = System.Drawing.Color.Gainsboro;
            this.ctlAlpha.BackGroundColorButtonsControl = System.Drawing.Color.Gainsboro;
            this.ctlAlpha.BackGroundColorButtonsNumeric = System.Drawing.Color.Gainsboro;
            this.ctlAlpha.BackGroundColorButtonsSpecial = System.Drawing.Color.Gainsboro;
            this.ctlAlpha.BackGroundColorControlAlpha = System.Drawing.Color.Gray;
            this.ctlAlpha.BackGroundColorControlNumeric = System.Drawing.Color.Gray;
            this.ctlAlpha.DisplayZoneTexte = true;
            this.ctlAlpha.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctlAlpha.ForeGroundColorButtonsAlpha = System.Drawing.Color.SteelBlue;
            this.ctlAlpha.ForeGroundColorButtonsControl = System.Drawing.Color.SteelBlue;
            this.ctlAlpha.ForeGroundColorButtonsNumeric = System.Drawing.Color.Navy;
            this.ctlAlpha.ForeGroundColorButtonsSpecial = System.Drawing.Color.Navy;
            this.ctlAlpha.isNumeric = false;
            this.ctlAlpha.Location = new System.Drawing.Point(3, 480);
            this.ctlAlpha.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.ctlAlpha.Name = "ctlAlpha";
            this.ctlAlpha.Size = new System.Drawing.Size(1013, 257);
            this.ctlAlpha.TabIndex = 76;
            this.ctlAlpha.TabStop = false;
            this.ctlAlpha.Value = "";
            this.ctlAlpha.BoutonKey_Click += new telroNor.ControleClavierAlpha.ButtonClickHandler(this.ctlAlpha_BoutonKey_Click);
            this.ctlAlpha.BoutonKey_Move += new telroNor.ControleClavierAlpha.ButtonMoveHandler(this.ctlAlpha_BoutonKey_Move);
            // 
            // frmLogin
            // 
            this.AcceptButton = this.btValid;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btQuit;
            this.ClientSize = new System.Drawing.Size(1018, 740);
            this.ControlBox = false;
            this.Controls.Add(this.ctlAlpha);
            this.Controls.Add(this.pnlLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connection à Weapon Office";
            this.Activated += new System.EventHandler(this.frmLogin_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmLogin_FormClosed);
            this.Load += new System.EventHandler(this.frmLogin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlCommand.ResumeLayout(false);
            this.grpUser.ResumeLayout(false);
            this.grpUser.PerformLayout();
            this.pnlLogin.ResumeLayout(false);
            this.pnlLogin.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
