/*
 * Asks staff to scan or key in a badge barcode, and optionally to pick a loyalty scheme, before
 * the badge is given to a client. Load sizes the form and, when schemes are shown, builds one
 * button per scheme. Text arrives from a scanner or from the on-screen keypad, which writes into
 * the field last entered. Return, the keypad's validate key or a scheme button calls Valide, which
 * checks the code's format, check digit, establishment and whether it is already in use. Valide
 * closes the form only when every check passes.
 */
namespace FidelTools
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.ComponentModel;

    using BeltaRo;
    using telroNor;
    using Client = BeltaRo.Client;
    using CodeBarre = BeltaRo.CodeBarre;
    using Fenetres = BeltaRo.Fenetres;
    using csConfiguration = BeltaRo.csConfiguration;

    /// <summary>
    /// Results are left in the public fields CB and TypeFidel for the code that opened the form.
    /// </summary>
    public class FrmAskBarCode : Form
    {
        // Methods
        public FrmAskBarCode(Client objClient, ShowFidelites ShowFidel)
        {
            InitializeComponent();
            // Decides in Load whether the scheme picker is built, and in KeyUp whether Return may
            // validate.
            this._show_fidel = ShowFidel;
        }

        private void btnValid_Click(object sender, EventArgs e)
        {
            // The scheme button's text is the scheme name, so it becomes TypeFidel before the code
            // is checked.
            this.TypeFidel = ((Button)sender).Text;
            this.Valide();
        }

        private void ctlAlpha_BoutonKey_Click(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
        {
            // The keypad sends the whole text, not one key, so it replaces the field's content.
            // _active_control is set only by txtBarCode_Enter, the one Enter handler wired here.
            this._active_control.Text = e.Text;
            if (this._active_control is TextBox)
            {
                TextBox box = (TextBox)this._active_control;
                box.SelectionStart = e.SelStart;
                box.SelectionLength = e.SelEnd;
            }
        }

        private void ctlAlpha_BoutonKey_Move(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
        {
            if (e.KeyMotion == ControleClavierAlpha.KeyMotion.valide)
            {
                this.Valide();
                return;
            }
            // A direct motion moves focus forward, and any other motion moves it backward.
            bool moveForward = e.KeyMotion == ControleClavierAlpha.KeyMotion.direct;
            this.SelectNextControl(this._active_control, moveForward, true, true, true);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void FrmAskBarCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The reference is cleared after disposal so the button no longer holds the disposed
            // bitmap.
            this.btQuit.Image.Dispose();
            this.btQuit.Image = null;
        }

        private void FrmAskBarCode_Load(object sender, EventArgs e)
        {
            // InitLoad runs first because SetFidelisations moves the keypad and grows the form
            // from the layout InitLoad sets.
            this.InitLoad();
            if (this._show_fidel == ShowFidelites.Show) this.SetFidelisations();
        }

        private void InitializeComponent()
        {
            this.txtBarCode = new TextBox();
            this.pnlSaisie = new Panel();
            this.label1 = new Label();
            this.btQuit = new Button();
            this.ctlAlpha = new ControleClavierAlpha();
            this.pnlFidel = new Panel();
            this.lblFidel = new Label();
            this.btnValid = new Button();
            this.pnlSaisie.SuspendLayout();
            this.pnlFidel.SuspendLayout();
            base.SuspendLayout();
            this.txtBarCode.Font = new Font("Arial", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtBarCode.ForeColor = Color.DodgerBlue;
            this.txtBarCode.Location = new Point(0x12, 0x1f);
            this.txtBarCode.Margin = new Padding(2, 4, 2, 4);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new Size(0xea, 0x20);
            this.txtBarCode.TabIndex = 0;
            this.txtBarCode.TextAlign = HorizontalAlignment.Center;
            this.txtBarCode.Enter += new EventHandler(this.txtBarCode_Enter);
            this.txtBarCode.KeyUp += new KeyEventHandler(this.txtBarCode_KeyUp);
            this.pnlSaisie.BackColor = Color.Gainsboro;
            this.pnlSaisie.BorderStyle = BorderStyle.FixedSingle;
            this.pnlSaisie.Controls.Add(this.label1);
            this.pnlSaisie.Controls.Add(this.btQuit);
            this.pnlSaisie.Controls.Add(this.txtBarCode);
            this.pnlSaisie.Location = new Point(0x5b, 7);
            this.pnlSaisie.Margin = new Padding(2, 4, 2, 4);
            this.pnlSaisie.Name = "pnlSaisie";
            this.pnlSaisie.Size = new Size(0x10d, 0x85);
            this.pnlSaisie.TabIndex = 0x36;
            this.label1.BackColor = Color.LightGoldenrodYellow;
            this.label1.BorderStyle = BorderStyle.FixedSingle;
            this.label1.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(0x12, 9);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0xea, 0x18);
            this.label1.TabIndex = 0x35;
            this.label1.Text = "SCANNEZ LE CODE ICI";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.btQuit.Font = new Font("Arial", 36f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btQuit.ForeColor = Color.Green;
            this.btQuit.Image = Properties.Resources.Annuler;
            this.btQuit.Location = new Point(0x62, 0x43);
            this.btQuit.Margin = new Padding(2, 4, 2, 4);
            this.btQuit.Name = "btQuit";
            this.btQuit.Size = new Size(0x48, 0x3f);
            this.btQuit.TabIndex = 0x34;
            this.btQuit.Tag = "CLEAR";
            this.btQuit.TextAlign = ContentAlignment.BottomCenter;
            this.btQuit.UseVisualStyleBackColor = true;
            this.btQuit.Click += new EventHandler(this.btQuit_Click);
            this.ctlAlpha.BackColor = Color.WhiteSmoke;
            this.ctlAlpha.BackGroundColorButtonsAlpha = Color.Gainsboro;
            this.ctlAlpha.BackGroundColorButtonsControl = Color.Gainsboro;
            this.ctlAlpha.BackGroundColorButtonsNumeric = Color.Gainsboro;
            this.ctlAlpha.BackGroundColorButtonsSpecial = Color.Gainsboro;
            this.ctlAlpha.BackGroundColorControlAlpha = Color.Gray;
            this.ctlAlpha.BackGroundColorControlNumeric = Color.Gray;
            this.ctlAlpha.DisplayZoneTexte = true;
            this.ctlAlpha.ForeGroundColorButtonsAlpha = Color.SteelBlue;
            this.ctlAlpha.ForeGroundColorButtonsControl = Color.SteelBlue;
            this.ctlAlpha.ForeGroundColorButtonsNumeric = Color.Navy;
            this.ctlAlpha.ForeGroundColorButtonsSpecial = Color.Navy;
            this.ctlAlpha.isNumeric = true;
            this.ctlAlpha.Location = new Point(11, 0x93);
            this.ctlAlpha.Margin = new Padding(4, 5, 4, 5);
            this.ctlAlpha.Name = "ctlAlpha";
            this.ctlAlpha.Size = new Size(0x1a3, 0x117);
            this.ctlAlpha.TabIndex = 0x35;
            this.ctlAlpha.TabStop = false;
            this.ctlAlpha.Value = "";
            this.ctlAlpha.BoutonKey_Click += new ControleClavierAlpha.ButtonClickHandler(this.ctlAlpha_BoutonKey_Click);
            this.ctlAlpha.BoutonKey_Move += new ControleClavierAlpha.ButtonMoveHandler(this.ctlAlpha_BoutonKey_Move);
            this.pnlFidel.BackColor = Color.WhiteSmoke;
            this.pnlFidel.BorderStyle = BorderStyle.FixedSingle;
            this.pnlFidel.Controls.Add(this.lblFidel);
            this.pnlFidel.Font = new Font("Arial", 10f);
            this.pnlFidel.Location = new Point(0x5b, 0x93);
            this.pnlFidel.Name = "pnlFidel";
            this.pnlFidel.Size = new Size(0x10d, 0x37);
            this.pnlFidel.TabIndex = 0x37;
            this.lblFidel.BackColor = Color.Teal;
            this.lblFidel.Dock = DockStyle.Top;
            this.lblFidel.Font = new Font("Arial", 12f, FontStyle.Bold);
            this.lblFidel.ForeColor = Color.White;
            this.lblFidel.Location = new Point(0, 0);
            this.lblFidel.Name = "lblFidel";
            this.lblFidel.Size = new Size(0x10b, 0x1f);
            this.lblFidel.TabIndex = 0;
            this.lblFidel.Text = "Type de Fidélisation";
            this.lblFidel.TextAlign = ContentAlignment.MiddleCenter;
            this.btnValid.Location = new Point(0x16d, 7);
            this.btnValid.Name = "btnValid";
            this.btnValid.Size = new Size(0x41, 0x17);
            this.btnValid.TabIndex = 0x38;
            this.btnValid.Text = "Valider";
            this.btnValid.UseVisualStyleBackColor = true;
            this.btnValid.Visible = false;
            this.btnValid.Click += new EventHandler(this.btnValid_Click);
            this.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(0x1bb, 0x1ac);
            base.ControlBox = false;
            base.Controls.Add(this.ctlAlpha);
            base.Controls.Add(this.btnValid);
            base.Controls.Add(this.pnlFidel);
            base.Controls.Add(this.pnlSaisie);
            base.Font = new Font("Arial", 8.25f);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Margin = new Padding(2, 4, 2, 4);
            base.Name = "FrmAskBarCode";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Merci de scanner le badge";
            base.FormClosing += new FormClosingEventHandler(this.FrmAskBarCode_FormClosing);
            base.Load += new EventHandler(this.FrmAskBarCode_Load);
            this.pnlSaisie.ResumeLayout(false);
            this.pnlSaisie.PerformLayout();
            this.pnlFidel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void InitLoad()
        {
            this.ctlAlpha.ResizeControl(this.ctlAlpha);
            this._fenetre = new Fenetres(this);
            this._fenetre.AttachContextMenuBackGroundImage(this);
            this._fenetre.CenterForm();
            pnlFidel.Visible = false;
            btnValid.Visible = false;
            // 147 is the panel's own top, so the keypad and the hidden picker share a place until
            // SetFidelisations pushes the keypad down.
            ctlAlpha.Location = new Point(11, 147);
            // Without a touch screen the form is cut off so the keypad placed at y 147 stays out
            // of view.
            if (!mySession.Conf.IsTactile) Height = 190;
            else this.Height = 457;
            // Focus goes to the field so scanner input lands there and its Enter handler records
            // it as the active control.
            this.txtBarCode.Select();
            this.Refresh();
        }

        public void SetFidelisations()
        {
            // With a single scheme it is taken without showing the picker, and _one_fid stays true
            // so Return validates.
            if (mySession.AllFidelites.Count == 1)
            {
                TypeFidel = mySession.AllFidelites[0].TypeFidel;
                return;
            }

            AppDataSettingsSpace.AppDataSettings ades = new AppDataSettingsSpace.AppDataSettings("WeaponOffice.xml", false);

            // A forced scheme from the configuration is used only if it is not empty. Otherwise
            // the picker is built below.
            if (mySession.Conf.ForceFidelisation)
            {
                this.TypeFidel = mySession.Conf.TypeFidelisation;
                if (this.TypeFidel != "")
                {
                    return;
                }
            }

            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ControlBox = false;
            // Buttons are stacked 40 high with a 10 gap, starting 10 below the label. With the
            // label 31 high at top 0 and two schemes, the buttons sit at 41 and 91, and the panel
            // ends up 141 high.
            int buttonTop = (this.lblFidel.Top + this.lblFidel.Height) + 10;
            int buttonIndex = 0;
            // The button is created before the loop so the panel can be sized after it. An empty
            // scheme list leaves the panel sized from this unplaced button.
            Button button = new Button();
            foreach (OneFidelite fid in mySession.AllFidelites)
            {
                button = new Button();
                this.pnlFidel.Controls.Add(button);
                button.Click += new EventHandler(this.btnValid_Click);
                button.Name = "bt_" + buttonIndex.ToString();
                button.Text = fid.TypeFidel;
                button.BackColor = Color.DarkSlateGray;
                button.ForeColor = Color.White;
                button.Font = new Font("Arial", 10f, FontStyle.Bold);
                button.Left = 10;
                // The width comes from Parent, so the button must already be added to the panel.
                button.Width = button.Parent.Width - 20;
                button.Height = 40;
                button.Top = buttonTop;
                buttonTop += button.Height + 10;
                buttonIndex++;
            }
            // The panel height is the bottom of the last button plus 10. The keypad and the form
            // are then pushed below it.
            this.pnlFidel.Height = (button.Top + button.Height) + 10;
            this.pnlFidel.Visible = true;
            this.ctlAlpha.Top = (this.pnlFidel.Top + this.pnlFidel.Height) + 10;
            this.Height = (this.ctlAlpha.Top + this.ctlAlpha.Height) + 10;
            this._one_fid = false;
        }

        private void Valide()
        {
            try
            {
                // An empty or blank entry is ignored and the form stays open.
                if (this.txtBarCode.Text.Trim() == "") return;
                this.CB = new CodeBarre(this.txtBarCode.Text);
                // The field is rewritten with the code as CodeBarre reads it, so what is checked
                // is what the user sees.
                this.txtBarCode.Text = this.CB.BarCode;
                // Only EAN13 and EAN8 codes are accepted. The leading 1 or 2 in the messages tells
                // the format rejection apart from the check-digit rejection.
                if ((this.CB.TypeCode != TypeCodeBarre.EAN13) && (this.CB.TypeCode != TypeCodeBarre.EAN8))
                {
                    throw new Exception("1 : Le code barre scanné n'est pas valide ");
                }
                if (!this.CB.EstCodeBarreValide())
                {
                    throw new Exception("2 : Le code barre scanné n'est pas valide");
                }
                // A well-formed badge from another establishment is still refused.
                if (this.CB.CodeEtablissement != mySession.Conf.CodeEtablissement)
                {
                    throw new Exception("Le code barre sacnné n'est pas valable pour cet établissement");
                }
                // Check if the badge is not already used
                string query = "SELECT id_cli FROM clients WHERE badge_cli = " + mySession.Cbdd.SqlText(CB.BarCode, 0);
                // Any client row already carrying this badge blocks the assignment, so one badge
                // maps to at most one client.
                if (mySession.Cbdd.ExistRow(query))
                {
                    throw new Exception("Impossible d'affecter ce badge. Il est déjà utilisé pour un autre client.");
                }

                // All seems to be OK !
                this.Close();
            }
            catch (Exception exception)
            {
                // On any rejection the field is emptied for a rescan, and CB is reset so the
                // caller never sees a refused code.
                MessageBox.Show(mySession.Error.GetFullErrorMessage(exception), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txtBarCode.Text = "";
                this.CB = null;
            }
            finally
            {
                mySession.Cbdd.Dispose();
            }

        }


        private void btQuit_Click(object sender, EventArgs e)
        {
            // A null CB tells the caller that no badge was accepted.
            this.CB = null;
            this.Close();
        }

        private void txtBarCode_Enter(object sender, EventArgs e)
        {
            this._active_control = (Control)sender;
            string text = ((TextBox)sender).Text;
            // The keypad starts from the field's current text so its edits continue from it.
            this.ctlAlpha.Value = text;
        }

        private void txtBarCode_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
            // Return validates only when there is no scheme left to pick. Once the picker buttons
            // are shown, _one_fid is false and staff must press a scheme button, which sets
            // TypeFidel and then validates.
            if ((e.KeyData == Keys.Return) && (this._one_fid || this._show_fidel == ShowFidelites.Hide))
            {
                // With Hide the picker is never built, so Return validates even though _one_fid is
                // left untouched.
                this.Valide();
            }
        }

        // Fields
        private Control _active_control;
        /// <summary>
        /// Holds the accepted badge after a successful validation, and is null when the badge was
        /// cancelled or rejected.
        /// </summary>
        public CodeBarre CB;
        private Fenetres _fenetre;
        private TextBox txtBarCode;
        private Button btQuit;
        private ControleClavierAlpha ctlAlpha;
        private Panel pnlSaisie;
        private Label label1;
        private Panel pnlFidel;
        private Label lblFidel;
        private Button btnValid;
        /// <summary>
        /// Stays null when schemes are hidden. It becomes the single scheme, the forced one, or the
        /// text of the pressed button. A forced but empty value leaves it as an empty string while
        /// the picker is shown.
        /// </summary>
        public string TypeFidel = null;
        /// <summary>
        /// Set to false only once the picker buttons are built.
        /// </summary>
        private bool _one_fid = true;
        private ShowFidelites _show_fidel = ShowFidelites.Show;
        private csConfiguration _conf = new csConfiguration();
        private IContainer components = null;

        /// <summary>
        /// FidelitesDispo has the same value as Show, so it is treated as Show wherever the two are
        /// compared.
        /// </summary>
        public enum ShowFidelites
        {
            Show = 0,
            Hide = 1,
            FidelitesDispo = Show
        }
    }
}
