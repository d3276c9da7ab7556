/*
 * Edits one row of the Clients table through this form. InitLoad prepares the form once: layout,
 * lookup combos, the optional custom-fields tab and visibility rules. InitRecord then loads one
 * client, or clears the form for a new card, by walking the tagged controls; each control's Tag
 * names the Clients column it holds, and the loaded values go into _lstOldValues. On save,
 * HasRecordChanged reads the same tagged controls into _lstNewValues, and GetFieldsAndValues turns
 * only the differing columns into SqlCommand parameters for an INSERT or an UPDATE. Typing goes
 * through the on-screen keyboard ctlClavier, and _no_event mutes the handlers while code changes
 * controls itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using ControleSearchClient;
using ControleAskBadge;
using ControleMediasSpace;
using ControleClavierAlphaSpace;
using ControleHistoriques;
using ControleChampsPersos;
using ControleClientFidelisation;
using ControleFicheClient;
using ControleSaisieBorne;
using BeltaRo;

namespace FicheClient
{
    public partial class frmFicheClient : Form
    {
        #region VARIABLES
        /// <summary>
        /// Starts at Aucune; set to Modifier after a successful save and to Supprimer after a
        /// deletion, so a caller can read it once the modal form returns.
        /// </summary>
        public Names.RecordState Result = Names.RecordState.Aucune;
        /// <summary>
        /// Tells SaveRecord who asked for the save. It only changes what a failed mandatory-field
        /// check returns: Cancel for the button, No for the window.
        /// </summary>
        enum SaveFrom { Button, CloseWindow };
        /// <summary>
        /// The control last entered through txt_Enter or chosen by DropCiviliteCombo; keyboard key
        /// and tab events write into it or move on from it.
        /// </summary>
        private Control _active_control = null;
        /// <summary>
        /// Built in InitLoad around this form and used for messages, the wait box, resizing and
        /// centring; it is null until then, which is why SizeChanged tests it.
        /// </summary>
        private Fenetres _fenetre = null;
        private csConfiguration _conf = new csConfiguration();
        private Client _client = null;
        /// <summary>
        /// Guard raised around changes the code makes itself, so that TextChanged, Leave,
        /// SelectedIndexChanged and Checkvalide return at once; each block that sets it must clear
        /// it again, or the form stops reacting to the user.
        /// </summary>
        private bool _no_event = false;
        private List<Control> ctlNumericOnly = null;
        private List<Control> ctlAlphaOnly = null;
        private List<Control> ctlAlphaNumeric = null;
        /// <summary>
        /// Origin given to InitRecord; it is passed again when a parent or child card is opened so
        /// that card keeps the same mode, and Fidelisation hides the delete, simulate and assign
        /// buttons.
        /// </summary>
        private FromForm _from_Form = FromForm.Saisie;
        /// <summary>
        /// Rebuilt from txtPortable on each text change and during validation, using the dialling
        /// code of _pays.
        /// </summary>
        private Telephone _gsm = new Telephone();
        /// <summary>
        /// Replaced whenever a country is picked in cboPays; its Indicatif is the dialling code
        /// used to check the mobile number.
        /// </summary>
        private Pays _pays = new Pays();
        /// <summary>
        /// Rebuilt from txtMail on every Checkvalide call to test the address.
        /// </summary>
        private AdresseMail _mail = new AdresseMail();

        /// <summary>
        /// Set by GetValueControl when any tagged control differs from its loaded value.
        /// </summary>
        private bool _record_changed = false;
        /// <summary>
        /// Set when a photo is chosen from a file or the webcam; SavePhoto writes nothing unless it
        /// is true.
        /// </summary>
        private bool _photo_changed = false;
        /// <summary>
        /// Column name to value as loaded by InitControl, keyed by control Tag. CloseWindow sets it
        /// to null, which btQuit_Click treats as already closed.
        /// </summary>
        private Dictionary<string, string> _lstOldValues = new Dictionary<string, string>();
        /// <summary>
        /// Column name to current value; HasRecordChanged rebuilds it before each save, and only
        /// columns found in both dictionaries can be saved.
        /// </summary>
        private Dictionary<string, string> _lstNewValues = new Dictionary<string, string>();
        /// <summary>
        /// Column list for an INSERT, each entry followed by a comma; SaveRecord trims the last
        /// comma and clears it after use.
        /// </summary>
        private string _strFields = "";
        private string _strValues = "";
        private string _strUpDate = "";
        /// <summary>
        /// Command that collects the parameters during a save; it is created in SaveRecord before
        /// GetFieldsAndValues runs and disposed afterwards.
        /// </summary>
        private SqlCommand _cmd = null;
        #endregion

        #region INIT FORM
        public frmFicheClient()
        {
            InitializeComponent();
            // The form starts hidden; InitLoad must run once, and InitRecord before each display.
            this.Hide();
        }

        /// <summary>
        /// Runs on Shown: focuses civility or the name, then fills the custom fields for the
        /// current client only if InitLoad kept that tab.
        /// </summary>
        private void ShowFicheClient()
        {
            DropCiviliteCombo();
            if (tabControlMediasChamps.TabPages.Contains(tabPageChampsPersos))
                ctlChampsPersos.DisplayChampsPersos(_client);

            this.Visible = true;
        }
        /// <summary>
        /// Chargement du formulaire
        /// </summary>
        public void InitLoad()
        {
            // No client is bound until InitRecord; the form is forced borderless and sized to the
            // primary screen's working area.
            this._client = null;
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Maximized;
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
            this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            this.tabControlMediasChamps.Visible = true;

            // The custom-fields tab is built once, with no client, when fields are configured;
            // otherwise the page is removed, and ShowFicheClient and SaveRecord test for it with
            // TabPages.Contains.
            if (BeltaRo.mySession.Conf.ChampsPersos.Count > 0)
                ctlChampsPersos.CreerChampsPersos(null);
            else
                this.tabControlMediasChamps.TabPages.Remove(tabPageChampsPersos);

            // Masquer la combobox type fidelité si monofidelité
            if (BeltaRo.mySession.AllFidelites.Count == 1)
            {
                cboTypeFidelisation.Visible = false;
                this.lblFidelite.Visible = false;
            }

            try
            {
                this._fenetre = new Fenetres(this);
                // Order matters: InitControls resets state and applies the configured visibility,
                // InitLevelUser then overrides some buttons by user rights, and InitCbo fills the
                // lookup combos with events muted.
                this.InitControls();
                this.InitLevelUser();
                this.InitCbo();
                // In the 1024-wide till layout the container is scaled to 1024×550, help is hidden
                // and images are removed; the save caption is laid over the save picture box and
                // wired to the same click handler, so the bare box stays clickable.
                if (BeltaRo.mySession.Conf.FicheClientCaisse1024)
                {
                    this._fenetre.ResizeControl(this.pnlCont, new SizeF(1024, 550));
                    this.pnlCont.Left = 0;
                    this.btQuit1.Left += 17;
                    this.btQuit1.Width = 60;
                    this.btHelp.Visible = false;
                    this.btAnnluerDepense.Image = null;
                    this.btSave.Image = null;
                    this.picSolde.Width = this.picSolde.Height;
                    this.picpoints.Width = this.picpoints.Height;
                    // Chained assignment: both icons move to 5 px left of picSolde's old position,
                    // after being made square.
                    this.picSolde.Left = this.picpoints.Left = this.picSolde.Left - 5;

                    this.btAnnluerDepense.ForeColor = Color.Black;
                    this.btAnnluerDepense.TextAlign = ContentAlignment.MiddleCenter;
                    this.lblSaveText.Location = this.btSave.Location;
                    this.lblSaveText.Size = this.btSave.Size;
                    this.lblSaveText.BorderStyle = BorderStyle.FixedSingle;
                    this.lblSaveText.ForeColor = Color.Red;
                    this.lblSaveText.Font = new Font("Arial Black", 12F);
                    this.lblSaveText.Click += new EventHandler(this.btSave_Click);
                }
                // Stays hidden here; ShowFicheClient makes it visible when the Shown event fires.
                this.Visible = false;
            }
            catch (Exception ex)
            {
                _fenetre.ShowMessage("Erreur InitLoad :" + BeltaRo.mySession.Error.GetFullErrorMessage(ex),
                    "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Hidden, not closed, so the next InitRecord can reuse the form: the record is always shown
        /// modally, and a DialogResult hides a modal form (Mono's Hide would leave its owner disabled).
        /// Nulling the old values makes a further quit click do nothing until InitRecord rebuilds them.
        /// </summary>
        private void CloseWindow()
        {
            _lstOldValues = null;
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region EVENT LEAVE
        /// <summary>
        /// Builds its result from txtPrenom, not from Texte: the first letter is made upper case,
        /// the rest lower case, and each letter after a space, hyphen, dot or comma upper case, so
        /// "jean-marie" gives "Jean-Marie". Texte is returned only when that throws, for example
        /// when the first name is empty.
        /// </summary>
        private string SetToLower(string Texte)
        {
            try
            {
                string str = Texte;
                str = txtPrenom.Text.Substring(0, 1).ToUpper() + txtPrenom.Text.Substring(1).ToLower();

                for (int i = 0; i < str.Length; i++)
                {
                    if (str[i] == ' ' || str[i] == '-' || str[i] == '.' || str[i] == ',')
                    {
                        try
                        {
                            // Upper-cases a following letter only when one exists, so a trailing
                            // separator leaves the string as it is.
                            if (i < str.Length - 1)
                                str = str.Substring(0, i + 1) + str.Substring(i + 1, 1).ToUpper() + str.Substring(i + 2);
                        }
                        catch { }
                    }
                }
                return str;
            }
            catch
            {
                return Texte;
            }
        }

        /// <summary>
        /// With Format true and 8 characters, slashes are inserted ("14071985" becomes
        /// "14/07/1985") and the age is refreshed; with Format false and 10 characters, the slashes
        /// are removed. Any other length is left alone.
        /// </summary>
        private void SetFormatedDate(TextBox txt, bool Format)
        {
            if (txt.Text.Length == 8 & Format)
            {
                txt.Text = txt.Text.Substring(0, 2) + "/" + txt.Text.Substring(2, 2) + "/" + txt.Text.Substring(4, 4);
                txtAge.Text = GetAgeClient();
            }
            else if (txt.Text.Length == 10 && !Format)
                txt.Text = txt.Text.Replace("/", "");
        }
        #endregion

        #region FORM EVENT
        /// <summary>
        /// Stores the window settings through the helper on each close, including the Close call in
        /// DeleteRecord.
        /// </summary>
        private void frmFicheClient_FormClosing(object sender, FormClosingEventArgs e)
        {
            _fenetre.SetFormSettings();
        }

        private void frmFicheClient_SizeChanged(object sender, EventArgs e)
        {
            // Only in non-touch mode is pnlCont re-centred vertically on resize; before InitLoad
            // the helper is null and the handler does nothing.
            if (_fenetre != null && !BeltaRo.mySession.Conf.ConfTactile.IsTactile)
                _fenetre.CentrerControlSurParent(this.pnlCont, Fenetres.CentrerControl.Vertical);
        }
        #endregion

        #region FORM CONTROLS EVENTHANDLER
        private void btQuit_Click(object sender, EventArgs e)
        {
            // Does nothing once CloseWindow has nulled the old values. Otherwise the problem list
            // is shown, and only No keeps the form open. This path never saves, so pending edits
            // are dropped.
            if (_lstOldValues != null && Checkvalide(true) != DialogResult.No)
                CloseWindow();
        }

        private void chkNPAI_CheckedChanged(object sender, EventArgs e)
        {
            // Stamps the NPAI date and strikes out the address fields, or undoes this when
            // unchecked.
            SetNewNpai();
        }

        private void chkGSMHS_CheckedChanged(object sender, EventArgs e)
        {
            // Strikes out the mobile number in red while it is flagged invalid.
            SetInvalidControl(chkGSMHS, txtPortable);
        }
        private void chkMailHS_CheckedChanged(object sender, EventArgs e)
        {
            SetInvalidControl(chkMailHS, txtMail);
        }

        private void btnAssocierBadge_Click(object sender, EventArgs e)
        {
            // Lets the badge prompt offer the authorised programmes, then takes focus back from
            // it.
            AssocierBadge(FrmAskBarCode.ShowFidelites.Authorize);
            this.Focus();
        }

        private void txtCodePostal_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void btnHisto_Click(object sender, EventArgs e)
        {
            // History needs a loyalty programme; without one the user gets a message and nothing
            // opens.
            if (_client.Fidelite == null)
            {
                _fenetre.ShowMessage("Ce client n'est pas associé à une fidélisation.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ControleHistoriques.ControleHistoriques ctlHistoriques = new ControleHistoriques.ControleHistoriques();
            ctlHistoriques.ShowHistoriques(_client);
            // After the history view, the media tab is reloaded for this client.
            ctlMedias.InitControle(_client.Code.ToString(), TypeHis.na);
            this.Focus();
        }

        private void cmbStatutClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The status is written to the database at once by DevalidateClient, apart from the
            // save button.
            DevalidateClient();
        }

        private void dtAnniv_TextChanged(object sender, EventArgs e)
        {
            txtAge.Text = GetAgeClient();
        }

        private void btFichier_Click(object sender, EventArgs e)
        {
            GetPhotoFromFile();
        }

        private void btCamera_Click(object sender, EventArgs e)
        {
            GetPhotoFromCam();
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (picPhoto.Image == null)
                return;
            picPhoto.Image.Dispose();
            picPhoto.Image = null;
            _photo_changed = true;
        }

        private void txt_Enter(object sender, EventArgs e)
        {
            // Highlights the field's background (radio buttons excepted) and records it as the
            // keyboard target.
            if (!(sender is RadioButton))
                BeltaRo.mySession.Common.ChangerPourFondActif((Control)sender);

            _active_control = (Control)sender;
            // For the birth date, slashes are removed and the length capped at 8 so that only
            // digits are edited; the guard keeps TextChanged from validating the half-changed
            // text.
            if (sender == txtNaissance)
            {
                _no_event = true;
                if (txtNaissance.Text.IndexOf("/") >= 0)
                    txtNaissance.Text = txtNaissance.Text.Replace("/", "");
                txtNaissance.MaxLength = 8;
                _no_event = false;
            }

            // The city combo is not a TextBox, so its text and maximum length are copied into the
            // keyboard separately.
            if (sender == cboVille)
            {
                ctlClavier.Value = cboVille.Text;
                ctlClavier.MaxLength = cboVille.MaxLength;

            }
            if (sender is TextBox)
            {
                TextBox txt = (TextBox)sender;
                ctlClavier.Value = txt.Text;
                ctlClavier.MaxLength = txt.MaxLength;
            }
            // Space is enabled again first, because the e-mail branch turns it off and that
            // setting would otherwise carry into the next field.
            ctlClavier.EnableCaractere("espace", true);

            // Names and city take letters only, with comma and special characters off; address,
            // company and comment take letters and digits; dates, mobile and postcode take digits
            // only.
            if (_active_control == txtNom | _active_control == txtPrenom | _active_control == cboVille)
            {
                ctlClavier.EnableClavierAlpha(true);
                ctlClavier.EnableCaractere(",", false);
                ctlClavier.EnableSpecialsCaracteres(false);
                ctlClavier.EnableClavierNumeric(false, true);
            }

            if (_active_control == txtAdresse | _active_control == txtAdresseSuite | _active_control == txtSociete | _active_control == txtComment)
            {
                ctlClavier.EnableClavierNumeric(true, true);
                ctlClavier.EnableClavierAlpha(true);
                ctlClavier.EnableCaractere(",", false);
                ctlClavier.EnableSpecialsCaracteres(false);

            }
            if (_active_control == txtFete | _active_control == txtNaissance | _active_control == txtPortable | _active_control == txtCodePostal)
            {
                ctlClavier.EnableClavierAlpha(false);
                ctlClavier.EnableClavierNumeric(true, false);
            }

            // E-mail takes letters, digits and special characters, but not the apostrophe or
            // space, and the keys switch to lower case; txt_Leave restores upper case.
            if (_active_control == txtMail)
            {
                ctlClavier.EnableClavierNumeric(true, false);
                ctlClavier.EnableClavierAlpha(true);
                ctlClavier.EnableSpecialsCaracteres(true);
                ctlClavier.EnableCaractere("'", false);
                ctlClavier.EnableCaractere("espace", false);
            }

            if (_active_control == txtMail)
                ctlClavier.SetUpperCase(ControleClavierAlpha.KeyMotion.LowerCase);
        }

        private void txt_Leave(object sender, EventArgs e)
        {
            // LeaveControl already trims and resets the background; the two steps after it repeat
            // the same work.
            if (_no_event)
                return;
            LeaveControl(sender);
            try { ((Control)sender).Text = ((Control)sender).Text.Trim(); }
            catch { }
            BeltaRo.mySession.Common.ChangerPourFondInactif((Control)sender);

            // Leaving the first name fills the name-day field from the session helper, then
            // upper-cases only the first letter and leaves the rest as typed.
            if (sender == txtPrenom)
            {
                txtFete.Text = BeltaRo.mySession.Common.DateDeLaFete(txtPrenom.Text);
                if (txtPrenom.Text.Length > 0)
                    txtPrenom.Text = txtPrenom.Text.Substring(0, 1).ToUpper() + txtPrenom.Text.Substring(1);
            }
            if (sender == txtMail)
                ctlClavier.SetUpperCase(ControleClavierAlpha.KeyMotion.UpperCase);

            // Once 8 digits have been typed into a date field, it is turned back into dd/MM/yyyy.
            if (sender == txtNaissance || sender == txtFete)
            {
                this.SetFormatedDate((TextBox)sender, true);
            }
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            if (_no_event)
                return;
            try
            {
                // For cboVille this cast throws; the empty catch then sends city changes straight
                // to the mobile-number and validation steps.
                TextBox txt = (TextBox)sender;

                if (txt == txtCodePostal)
                {
                    // Emptying the postcode clears the city text and its list under the guard, so
                    // no further text events run.
                    if (txtCodePostal.Text == "")
                    {
                        _no_event = true;
                        cboVille.Text = "";
                        cboVille.DataSource = null;
                        _active_control = txtCodePostal;

                        _no_event = false;
                    }
                    // A complete 5-character postcode loads the matching towns into the city
                    // combo.
                    if (txtCodePostal.Text.Length == 5)
                    {
                        LoadCboVille();
                    }
                }
            }
            catch { }

            if (sender == txtPortable)
                _gsm = new Telephone(txtPortable.Text, _pays.Indicatif, Telephone.TypeNumero.Portable);

            // Re-validates without messages; its main effect here is to enable or disable the save
            // button while the user types.
            Checkvalide(false);
        }

        private void ctlAlpha_BoutonKey_Click(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
        {
            // Keyboard keys only write into text boxes and the city combo; any other target is
            // ignored.
            if (!(_active_control is TextBox | _active_control == cboVille))
                return;

            try { _active_control.Text = e.Text; }
            catch { }
            if (_active_control is TextBox)
            {
                TextBox txt = (TextBox)_active_control;
                // The keyboard tells where the caret goes: SelStart becomes the selection start
                // and SelEnd the selection length.
                txt.SelectionStart = e.SelStart;
                txt.SelectionLength = e.SelEnd;
                if (_active_control != cboVille)
                    _active_control.Focus();
            }
            if (_active_control == cboVille)
            {
                // Clears the city list selection so the typed text stays instead of snapping to a
                // list entry.
                cboVille.SelectedIndex = -1;
            }
        }

        private void ctlAlpha_BoutonKey_Move(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
        {
            int intTab;
            // Forward tab and Enter move forward; any other motion moves backward.
            if (e.KeyMotion == ControleClavierAlpha.KeyMotion.ForwardTab || e.KeyMotion == ControleClavierAlpha.KeyMotion.Enter)
                intTab = 1;
            else
                intTab = 0;
            bool Forward = intTab != 0;

            // _active_control changes only if the newly selected control is wired to txt_Enter;
            // otherwise the lines below act on the previous control.
            this.SelectNextControl(_active_control, Forward, true, true, true);
            if (_active_control is RadioButton)
                this.SelectNextControl(_active_control, Forward, true, true, true);

            // Places the caret at the end of the text, with nothing selected.
            if (_active_control is TextBox)
            {
                ((TextBox)_active_control).SelectionStart = ((TextBox)_active_control).Text.Length;
                ((TextBox)_active_control).SelectionLength = 0;
            }

            if (_active_control is ComboBox)
            {
                ((ComboBox)_active_control).SelectionStart = ((ComboBox)_active_control).Text.Length;
                ((ComboBox)_active_control).SelectionLength = 0;
            }

        }

        private void cboPays_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboPays.SelectedItem == null)
                return;
            // Column 0 of the bound row is id_pays, from the query in InitCbo.
            DataRowView drv = (DataRowView)cboPays.SelectedItem;
            int Res = -1;

            int.TryParse(drv[0].ToString(), out Res);
            _pays = new Pays(Res, Pays.GetBy.Index);

            // Shows the prefix as "+", the dialling code and "(0)"; for a code of 32 the label
            // reads "+32(0)". Index 0 or below leaves the label unchanged.
            if (_pays.Index > 0)
                lblIndicatif.Text = "+" + _pays.Indicatif.ToString() + "(0)";
        }

        private void btHelp_Click(object sender, EventArgs e)
        {
            // The confirmation appears only when nothing is wrong; otherwise Checkvalide has
            // already listed the problems.
            if (Checkvalide(true) == DialogResult.OK)
            {
                _fenetre.ShowMessage("Les informations sur ce client sont correctes", "Vérification",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void picPhoto_Click(object sender, EventArgs e)
        {

        }

        private void txtNom_Click(object sender, EventArgs e)
        {
            // Tells the keyboard where the user clicked; the match is on the exact type name, so
            // derived control types are not handled.
            switch (sender.GetType().Name)
            {
                case "TextBox": ctlClavier.MouseClickStart(((TextBox)sender).SelectionStart); break;
                case "ComboBox": ctlClavier.MouseClickStart(((ComboBox)sender).SelectionStart); break;
                case "MaskedTextBox": ctlClavier.MouseClickStart(((MaskedTextBox)sender).SelectionStart); break;
            }
        }

        private void DelDerniereDepense()
        {
            try
            {
                // Picks this client's newest history row, by highest id_his, whose type is at most
                // Depense and which is not hidden in media.
                string Sql = "SELECT TOP 1 * FROM historique WHERE type_his <=" + ((int)TypeHis.Depense).ToString() +
                    " AND client_his= " + _client.Code.ToString() + " AND hide_media = 0 ORDER BY id_his DESC;";

                DataRow dr = mySession.Cbdd.GetDataRow(Sql);
                if (dr == null)
                {
                    _fenetre.ShowMessage("Aucune dépense à annuler n'a été trouvée.",
                        "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int Val = -1;
                float Solde = 0;
                float V = -1;

                // The points value is truncated to an int ("12.7" gives 12). If it cannot be
                // parsed, Val stays -1 and the confirmation still appears.
                if (float.TryParse(dr["valeur_his"].ToString(), out V)) Val = (int)V;
                float.TryParse(dr["solde_his"].ToString(), out Solde);

                // A zero-point row stops silently, with no message.
                if (Val == 0)
                {
                    return;
                }
                if (_fenetre.ShowMessage("Êtes-vous sûr de vouloir annuler la dernière dépense de ce client ?\n" +
                    "Points enlevés: " + Val.ToString() +
                    "\nEuros débités: " + Solde.ToString(), "Attention",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
                {
                    return;
                }
                // Deletes the row through the client object, then reloads the balances shown.
                _client.DelHistorique(dr["id_his"].ToString());
                this.SetMontants();
            }
            catch (Exception ex)
            {
                // Failures are logged only; the user sees no message.
                mySession.Error.WriteError("Dernière dépense", ex);
            }
        }

        private void btAnnluerDepense_Click(object sender, EventArgs e)
        {
            DelDerniereDepense();
            this.Focus();
        }

        private void frmFicheClient_Activated(object sender, EventArgs e)
        {
        }

        private void cboCivilite_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passer champ suivant automatiquement 
            if (cboCivilite.SelectedItem == null) return;

            if (_no_event)
                return;

            txtNom.Focus();
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // Any result other than OK stops the save, including Yes after the problem list.
            DialogResult result = Checkvalide(true);

            if (result != DialogResult.OK)
                return;
            // Closes unless SaveRecord returns Cancel; No, returned when the user declines to
            // save, closes the form without saving.
            if (SaveRecord(SaveFrom.Button) != DialogResult.Cancel)
                CloseWindow();
        }

        private void cboVille_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_no_event)
                return;
            // Picking a town from the list moves on to the mobile number.
            txtPortable.Focus();
        }

        private void ctlMedias_Load(object sender, EventArgs e)
        {

        }

        private void btnSimulerBadge_Click(object sender, EventArgs e)
        {
            // A devalidated client cannot be credited; after crediting, the balances are reloaded.
            if (_client.Devalidated)
            {
                _fenetre.ShowMessage("Ce client est dévalidé !", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ctlClientFidelisation.Fidelise(_client);
            SetMontants();
        }

        private void btDeleteClient_Click(object sender, EventArgs e)
        {
            DeleteRecord();
        }

        private void frmFicheClient_Shown(object sender, EventArgs e)
        {
            ShowFicheClient();
        }

        private void btFicheParent_Click(object sender, EventArgs e)
        {
            ShowFicheParent();
        }

        private void btEnfant1_Click(object sender, EventArgs e)
        {
            // Shared by the four child buttons; the button's name tells which child to open.
            ShowFicheEnfant(((Button)sender).Name);
        }

        private void btBreakEnfant_Click(object sender, EventArgs e)
        {
            BreakParentLink();
        }

        private void btAddEnfant_Click(object sender, EventArgs e)
        {
            AjouterEnfant();
        }

        private void ctlClavier_KeyUp(object sender, KeyEventArgs e)
        {
            // Any physical key typed on the keyboard control clears the city list selection, so
            // free text is kept.
            cboVille.SelectedIndex = -1;
        }

        private void btAddEnfantGen_Click(object sender, EventArgs e)
        {
            this.AjouterEnfant();
        }
        #endregion

        #region METHODS
        private void AjouterEnfant()
        {
            ControleSearchClient.ControleSearchClient ctlSearchClient = new ControleSearchClient.ControleSearchClient();
            // The chosen client is the candidate child; a cancelled search ends here.
            Client cf = ctlSearchClient.SearchClient("", ControleSearchClient.SearchClientFrom.Manager);
            if (cf == null)
                return;

            // Finds whether the candidate already has a parent; column 0 is the last name and
            // column 1 the first name.
            string str = "SELECT clients.nom_cli as nom, clients.prenom_cli asprenom FROM IdsParentsEnfants, clients WHERE clients.id_cli = IdsParentsEnfants.IdParent AND IdEnfant = " + cf.Code.ToString();
            DataRow dr = mySession.Cbdd.GetDataRow(str);

            if (dr != null)
            {
                _fenetre.ShowMessage("Un lient existe déjà avec " + dr[1].ToString() + " " + dr[0].ToString(), "ATTENTION",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (cf.Fidelite == null || cf.Fidelite.TypeFidel == _client.Fidelite.TypeFidel)
            {
                // Refused when the candidate has no loyalty programme or has the same programme
                // type as this client, whose Fidelite must be set; the add buttons appear only
                // when it is.
                _fenetre.ShowMessage("Impossible de créer un lien avec le client " + cf.Prenom + " " + cf.Nom, "ATTENTION",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                // No column list is given: this client's code comes first and the candidate's
                // second, matching IdParent and IdEnfant as the query above reads them.
                str = "INSERT INTO IdsParentsEnfants VALUES (" + _client.Code.ToString() + ", " + cf.Code.ToString() + ")";
                mySession.Cbdd.ExecuteNonQuery(str);

                _fenetre.ShowMessage("Un lient a été ajouté à " + cf.Prenom + " " + cf.Nom, "ATTENTION",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Reloads the client so IdParent and IdEnfants reflect the new row before the
                // panel is rebuilt.
                this._client.InitClient(false);
                this.InitControlsParentEnfants();
            }
        }

        private void BreakParentLink()
        {
            // Removes the row where this client is the child; it is reachable from pnlParent,
            // which is shown only when a parent exists.
            if (_fenetre.ShowMessage("Voulez-vous supprimer le lien PARENT / ENFANT ?", "SUPPRESSION",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            string str = "DELETE FROM IdsParentsEnfants WHERE IdEnfant = " + _client.Code.ToString();
            mySession.Cbdd.ExecuteNonQuery(str);
            this._client.InitClient(false);
            this.InitControlsParentEnfants();
        }

        private void InitControlsParentEnfants()
        {
            // Starts from the hidden layout with a tall comment box of 190 px; each branch below
            // shrinks it to 66 px when it shows the group box.
            this.txtComment.Height = 190;
            this.pnlParent.Location = new Point(8, 25);
            this.pnlParent.Size = new Size(320, 85);
            this.btAddEnfant.Location = this.btEnfant3.Location;
            this.btAddEnfant.Size = this.btAddEnfant.Size;
            this.pnlAddEnfant.Visible = false;
            this.pnlParent.Visible = false;
            this.grpEnfants.Visible = false;

            // No parent or child links are offered without a loyalty programme, or when child
            // cards are turned off.
            if (_client.Fidelite == null)
                return;

            if (!mySession.ParamsCommuns.FicheEnfant)
                return;

            // With no links yet, only the small add-child panel can appear, and only when the
            // programme's maximum age equals OneFidelite.AGE_MAXIMAL.
            if (_client.IdParent == -1 && _client.IdEnfants.Count == 0)
            {
                this.pnlAddEnfant.Visible = _client.Fidelite.AgeMaximal == OneFidelite.AGE_MAXIMAL;
                return;
            }
            // A child card shows only the parent panel, moved into the group box.
            if (_client.IdParent != -1)
            {
                this.grpEnfants.Visible = true;
                this.pnlParent.Visible = true;
                txtComment.Height = 66;
                this.pnlParent.Location = new Point(6, 22);
                return;
            }
            if (_client.Fidelite.AgeMaximal != OneFidelite.AGE_MAXIMAL)
            {
                this.grpEnfants.Visible = false;
                return;
            }

            btAddEnfant.Visible = (mySession.ParamsCommuns.FicheEnfant && _client.Fidelite.AgeMaximal == OneFidelite.AGE_MAXIMAL);
            // Four child buttons exist, btEnfant0 to btEnfant3; the switch shows the first N of
            // them, and at four children the add button is hidden.
            btEnfant0.Visible = btEnfant1.Visible = btEnfant2.Visible = btEnfant3.Visible = false;
            if (_client.IdEnfants.Count > 0 || _client.Fidelite.AgeMaximal == OneFidelite.AGE_MAXIMAL)
            {
                this.txtComment.Height = 66;
                grpEnfants.Visible = true;
                this.btAddEnfant.Location = this.btEnfant3.Location;
                this.btAddEnfant.Size = this.btEnfant3.Size;
                btAddEnfant.Visible = true;
                switch (_client.IdEnfants.Count)
                {
                    case 1: this.btEnfant0.Visible = true; break;
                    case 2:
                        this.btEnfant0.Visible = true;
                        this.btEnfant1.Visible = true;
                        break;
                    case 3:
                        this.btEnfant0.Visible = true;
                        this.btEnfant1.Visible = true;
                        this.btEnfant2.Visible = true;
                        break;
                    case 4:
                        this.btEnfant0.Visible = true;
                        this.btEnfant1.Visible = true;
                        this.btEnfant2.Visible = true;
                        this.btEnfant3.Visible = true;
                        btAddEnfant.Visible = false;
                        break;
                }
                int i = 0;
                // Each button's Tag receives the child's id, which ShowFicheEnfant reads, and its
                // caption the child's first name; each child is loaded from its own Client object.
                foreach (int idEnf in this._client.IdEnfants)
                {
                    Client c = new Client(idEnf, false);
                    Button bt = (Button)grpEnfants.Controls["btEnfant" + (i++).ToString()];
                    bt.Tag = idEnf;
                    bt.Visible = true;
                    bt.Text = c.Prenom;
                }
            }
        }

        private void ShowFicheEnfant(string Name)
        {
            try
            {
                Button btnOrigine = (Button)grpEnfants.Controls[Name];
                int i;
                // Character 8 of the name is the button's digit ("btEnfant2" gives '2'); a name
                // without one is reported as no child found.
                if (!int.TryParse(Name.Substring(8, 1), out i))
                    throw new Exception("Aucun enfant n'a été trouvé !");
                Client c = new Client(int.Parse(btnOrigine.Tag.ToString()), true);
                // Reloads this same form with the child, in the same mode; the current card is
                // replaced without saving.
                this.InitRecord(_from_Form, c);
            }
            catch (Exception ex)
            {
               _fenetre.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION",
                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void ShowFicheParent()
        {
            try
            {
                // Opens the parent in this form the same way, replacing the current card without
                // saving.
                Client c = new Client(_client.IdParent, true);
                this.InitRecord(_from_Form, c);
            }
            catch (Exception ex)
            {
                _fenetre.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private bool ClientExist()
        {
            // Skipped when neither name changed since loading; it needs nom_cli and prenom_cli in
            // both dictionaries, which InitControl and HasRecordChanged provide.
            if (_lstNewValues["nom_cli"] == _lstOldValues["nom_cli"] && _lstNewValues["prenom_cli"] == _lstOldValues["prenom_cli"])
                return false;

            string nom = txtNom.Text;
            string prenom = txtPrenom.Text;

            // The match ignores case on both names and leaves out this client's own row when
            // editing.
            string strWhere = " WHERE UPPER(nom_cli) = " + mySession.Cbdd.SqlText(nom).ToUpper() +
                " AND UPPER(prenom_cli) = " + mySession.Cbdd.SqlText(prenom).ToUpper() +
                (_client != null ? " AND id_cli <> " + _client.Code.ToString() : "");

            string Sql = "SELECT id_cli FROM Clients " + strWhere;

            if (mySession.Cbdd.ExistRow(Sql))
            {
                _fenetre.ShowMessage("Une fiche client existe déjà pour " + prenom + " " + nom, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return true;
            }
            return false;
        }

        private void DeleteRecord()
        {
            // A new card, or one with code -1, has nothing to delete.
            if (_client == null || _client.Code == -1)
                return;
            if (_fenetre.ShowMessage("Êtes-vous sûr de vouloir définitivement supprimer cette fiche ?",
                "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Only Yes deletes; Close then raises FormClosing, so the window settings are
                // stored as on any close.
                ClientCommon.DeleteClient(_client.Code.ToString());
                Result = Names.RecordState.Supprimer;
                this.Close();
            }
        }

        private DialogResult SaveRecord(SaveFrom saveFrom)
        {
            try
            {
                // The finally block hides the wait box on every return, including the early ones.
                _fenetre.ShowWaitProcess("Enregistrement en cours");

                // The birth date is put back into dd/MM/yyyy form before checks and comparison.
                SetFormatedDate(this.txtNaissance, true);

                if (!CheckChampsObligatoires())
                    return saveFrom == SaveFrom.Button ? DialogResult.Cancel : DialogResult.No;

                // Nothing changed: OK is returned and the form closes with no write.
                if (!HasRecordChanged(false))
                    return DialogResult.OK;

                DialogResult result = _fenetre.ShowMessage("Voulez-vous enregistrer les modifications ?", "Enregistrement",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // No or Cancel from the confirmation is passed straight back to the caller.
                if (result != DialogResult.Yes)
                {
                    return result;
                }

                if (ClientExist())
                    return DialogResult.Cancel;

                _fenetre.ShowWaitProcess("Enregistrement en cours");
                _cmd = new SqlCommand();

                if (_client != null)
                {
                    // Overwriting the loaded value makes it differ from the label text captured in
                    // HasRecordChanged, so GetFieldsAndValues includes maj_cli, which it writes as
                    // DateTime.Now.
                    _lstOldValues["maj_cli"] = lblModifieLe.Text = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                }
                else
                {
                    // For a new card these entries were empty, so they now differ from the empty
                    // labels; GetFieldsAndValues writes the creation label's text and DateTime.Now
                    // for the modification and last-visit columns.
                    _lstOldValues["creation_cli"] = lblCreeLe.Text = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                    DateTime dt = new DateTime(1900, 1, 1, 0, 0, 0);
                    _lstOldValues["maj_cli"] = lblModifieLe.Text = dt.ToShortDateString() + " " + dt.ToShortTimeString();
                    
                    _lstOldValues["derniere_visite_cli"] = lblModifieLe.Text;
                }

                GetFieldsAndValues(this);

                // The id the photo is saved under: a new card's comes from its insert.
                string idCli = _client != null ? _client.Code.ToString() : "";
                if (_client == null)
                {
                    _strFields = _strFields.Substring(0, _strFields.Length - 1);
                    _strValues = _strValues.Substring(0, _strValues.Length - 1);
                    // The column and value lists lose their trailing comma; SELECT @@IDENTITY
                    // returns the new id_cli, used for the photo.
                    _cmd.CommandText = "INSERT INTO Clients (" + _strFields + ") VALUES (" + _strValues + "); SELECT @@IDENTITY";
                    idCli = mySession.Cbdd.GetDataTableFromCommand(_cmd).Rows[0][0].ToString();
                }
                else
                    if (_strUpDate != "")
                    {
                        if (_strUpDate.EndsWith(","))
                            _strUpDate = _strUpDate.Substring(0, _strUpDate.Length - 1);
                        string strWhere = " WHERE id_cli=" + _client.Code.ToString();
                        // The update runs only if the row still exists, and flags it with
                        // need_sync_cli = 1.
                        string strSql = "IF EXISTS (SELECT * FROM clients " + strWhere + ") " +
                            "UPDATE clients SET " + _strUpDate + ", need_sync_cli = 1 " + strWhere;
                        _cmd.CommandText = strSql;
                        mySession.Cbdd.ExecuteCommand(_cmd);
                    }

                _cmd.Dispose();
                _cmd = null;
                _strFields = "";
                _strValues = "";
                _strUpDate = "";
                SavePhoto(idCli);

                // Custom fields are saved for existing cards only.
                if (this.tabControlMediasChamps.TabPages.Contains(tabPageChampsPersos) && _client != null)
                    ctlChampsPersos.SaveChampsPersos(_client);

                // Set to Modifier for new cards as well as edits.
                Result = Names.RecordState.Modifier;

                return DialogResult.OK;
            }
            catch (Exception ex)
            {
                _fenetre.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return DialogResult.Cancel;
            }
            finally
            {
                _fenetre.HideWaitProcess();
            }
        }

        private void GetFieldsAndValues(Control Ctrl)
        {
            // Walks the whole form, recursing into children before testing each control's own Tag,
            // so children of NO_TAG panels are still visited.
            foreach (Control ctl in Ctrl.Controls)
            {
                if ((Ctrl == cboStatutClient))
                    continue;
                if (ctl.HasChildren)
                    GetFieldsAndValues(ctl);
                if (ctl != pnlCont)
                {
                    if (ctl.Tag == null)
                        continue;
                    if (ctl.Tag.ToString() == "NO_TAG")
                        continue;
                }
                try
                {
                    string Champ = ctl.Tag.ToString();

                    try
                    {
                        // Only controls under pnlCont have new values. Tagged controls elsewhere,
                        // such as the hidden panel and the photo box, hit the missing-key catch
                        // and are skipped; the photo is written separately by SavePhoto.
                        if (_lstNewValues[Champ] == _lstOldValues[Champ])
                            continue;
                    }
                    catch { continue; }

                    if (ctl == txtAge)
                        continue;

                    // Appends to all three lists at once, so the INSERT and UPDATE forms stay in
                    // step.
                    _strFields += Champ + ",";
                    _strValues += "@" + Champ + ",";
                    _strUpDate += " " + Champ + " = @" + Champ + ",";

                    SqlParameter param = new SqlParameter();
                    param.ParameterName = "@" + Champ;
                    param.Value = DBNull.Value;
                    float fltRes = 0;

                    switch (ctl.GetType().Name)
                    {
                        case "TextBox":
                            param.Value = ((TextBox)ctl).Text;
                            // Date fields become a DateTime when they parse; unparsable text, or
                            // exactly 1 January 1900, is sent as the raw text.
                            if (ctl == txtNaissance || ctl == txtFete)
                            {
                                DateTime dt = new DateTime(1900, 1, 1);
                                if (!DateTime.TryParse(((TextBox)ctl).Text, out dt)) break;
                                if (dt != new DateTime(1900, 1, 1))
                                    param.Value = dt;
                            }
                            break;
                        // Checkboxes are stored as 1 or 0; InitControl reads back "1" or "True".
                        case "CheckBox": param.Value = ((CheckBox)ctl).Checked ? 1 : 0; break;
                        case "Label":
                            switch (Champ)
                            {
                                // The modification and last-visit columns always take the current
                                // time, not the label text.
                                case "maj_cli":
                                    param.Value = DateTime.Now; break;
                                case "derniere_visite_cli":
                                    param.Value = DateTime.Now; break;
                                case "date_npai_cli":
                                    // An empty NPAI label stays DBNull; a non-empty label must
                                    // parse as a date, or the error is rethrown below.
                                    if (((Label)ctl).Text != "")
                                        param.Value = DateTime.Parse(((Label)ctl).Text);
                                    break;
                                case "solde_cli":
                                    if (float.TryParse(((Label)ctl).Text, out fltRes)) param.Value = fltRes; break;
                                case "solde_entree_cli":
                                    if (float.TryParse(((Label)ctl).Text, out fltRes)) param.Value = fltRes; break;
                                // Any other label sends its text, or DBNull when the label is
                                // empty.
                                default:
                                    if (((Label)ctl).Text != "")
                                    {
                                        param.Value = ((Label)ctl).Text;
                                    }
                                    break;
                            }
                            break;
                    }

                    if (ctl is ComboBox)
                    {
                        ComboBox cbo = (ComboBox)ctl;
                        param.Value = cbo.Text;

                        if (cbo.SelectedIndex > -1)
                        {
                            // For the four lookup combos with a selection, the row's id column is
                            // stored instead of the shown label, for example id_pays rather than
                            // lib_pays.
                            if (cbo == cboActivite || cbo == cboGroupe || cbo == cboCivilite || cbo == cboPays)
                                param.Value = ((DataRowView)cbo.SelectedItem).Row[0].ToString();
                        }
                        if (cbo == cboStatutClient)
                        {
                            if (cbo.SelectedIndex >= 0)
                                param.Value = ((KeyValuePair<int, string>)cbo.SelectedItem).Key;
                            else
                            {
                                param.Value = "";
                            }
                        }
                    }
                    _cmd.Parameters.Add(param);
                }
                catch (Exception exp)
                {
                    // Wrapped and rethrown; SaveRecord's catch shows the message and returns
                    // Cancel.
                    throw new Exception("GetFieldsAndValues", exp);
                }
            }
        }

        private bool HasRecordChanged(bool ShowMessage)
        {
            // Starts from a new dictionary, so a value that no longer exists cannot linger from a
            // previous attempt.
            _lstNewValues = new Dictionary<string, string>();
            _record_changed = false;
            GetValueControl(pnlCont);

            // True when a tagged field differs or the photo changed; otherwise the custom-fields
            // control decides.
            _record_changed = _photo_changed || _record_changed ? true : ctlChampsPersos.HasChanged;

            return _record_changed;
        }

        private void GetValueControl(Control Ctrl)
        {
            foreach (Control ctl in Ctrl.Controls)
            {
                if (ctl.HasChildren) GetValueControl(ctl);

                if (ctl != pnlCont)
                {
                    if (ctl.Tag == null)
                        continue;
                    if (ctl.Tag.ToString() == "NO_TAG")
                        continue;
                }
                // The age is derived from the birth date and is never compared or saved.
                if (ctl == txtAge) continue;

                string Champ = ctl.Tag.ToString();

                switch (ctl.GetType().Name)
                {
                    case "TextBox":
                        _lstNewValues[Champ] = ((TextBox)ctl).Text;
                        break;
                    case "MaskedTextBox":
                        _lstNewValues[Champ] = ((MaskedTextBox)ctl).Text;
                        break;
                    case "Label":
                        _lstNewValues[Champ] = ((Label)ctl).Text;
                        break;
                    case "ComboBox":
                        try
                        {
                            ComboBox cbo = (ComboBox)ctl;
                            // The status combo gets no new value, so the save leaves statut_cli
                            // out; DevalidateClient writes the status itself.
                            if (cbo == cboStatutClient) break;
                            _lstNewValues[Champ] = cbo.Text;
                        }
                        catch
                        {
                            _lstNewValues[Champ] = "";
                        }
                        break;
                    case "CheckBox":
                        // Same "True"/"False" form as InitControl stores, so an untouched box
                        // compares equal.
                        _lstNewValues[Champ] = ((CheckBox)ctl).Checked ? "True" : "False";
                        break;
                }

                try
                {
                    // A column missing from the old values is ignored rather than counted as a
                    // change.
                    if (_lstNewValues[Champ] != _lstOldValues[Champ])
                    {
                        _record_changed = true;
                    }
                }
                catch { }
            }
        }


        private bool CheckChampsObligatoires()
        {
            // Each failed check overwrites Message and ctl, so only the last one reported wins.
            // Civility outranks name, name outranks first name, and so on; with both name and
            // civility empty, only the civility message appears and civility takes focus.
            string Message = "";
            Control ctl = null;

            if (txtMail.Text == "" && BeltaRo.mySession.ParamsCommuns.ChampsObl.CmpOblMail)
            {
                Message = "L'adresse mail est obligatoire, veuillez la renseigner";
                ctl = txtMail;
            }

            if (txtNaissance.Text == "" && BeltaRo.mySession.ParamsCommuns.ChampsObl.CmpOblNaissance)
            {
                Message = "La date de naissance est obligatoire, veuillez la renseigner";
                ctl = txtNaissance;
            }

            if (txtFete.Text == "" && BeltaRo.mySession.ParamsCommuns.ChampsObl.CmpOblFete)
            {
                Message = "La date de votre fête est obligatoire, veuillez la renseigner";
                ctl = txtFete;
            }

            if (txtPortable.Text == "" && BeltaRo.mySession.ParamsCommuns.ChampsObl.CmpOblPortable)
            {
                Message = "Le numéro de portable est obligatoire, veuillez le renseigner";
                ctl = txtPortable;
            }

            // Within the address rule, the street beats the postcode, which beats the town; the
            // street counts as filled when either address line has text.
            if (BeltaRo.mySession.ParamsCommuns.ChampsObl.CmpOblAdresse)
            {
                if (cboVille.Text == "")
                {
                    Message = "La ville est obligatoire, veuillez la renseigner";
                    ctl = cboVille;
                }
                if (txtCodePostal.Text == "")
                {
                    Message = "Le code postal est obligatoire, veuillez le renseigner";
                    ctl = txtCodePostal;
                }
                if (txtAdresse.Text == "" && txtAdresseSuite.Text == "")
                {
                    Message = "L'adresse est obligatoire, veuillez la renseigner";
                    ctl = txtAdresse;
                }
            }

            if (txtPrenom.Text == "")
            {
                Message = "Le prénom est obligatoire, veuillez le renseigner";
                ctl = txtPrenom;
            }

            if (txtNom.Text == "")
            {
                Message = "Le nom est obligatoire, veuillez le renseigner";
                ctl = txtNom;
            }

            if (cboCivilite.SelectedIndex == -1)
            {
                ctl = cboCivilite;
                Message = "La civilité doit être renseignée.";
            }

            if (Message == "")
                return true;
            _fenetre.ShowMessage(Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            ctl.Focus();
            return false;
        }

        /// <summary>
        /// Valide si les informations sont correctes
        /// </summary>
        /// <param name="ShowMessage">True si doit afficher </param>
        /// <returns>OK si les informations sont correctes</returns>
        private DialogResult Checkvalide(bool ShowMessage)
        {
            // While the guard is up, validation is skipped and reported as OK.
            if (_no_event)
                return System.Windows.Forms.DialogResult.OK;
            DialogResult res = DialogResult.OK;
            // Re-enabled on each call and disabled again only for an empty name or a missing
            // civility, so the save button follows typing.
            btSave.Enabled = true;
            Control ctlCheck = null;
            List<string> CtrlIncorrects = new List<string>();
            try
            {
                #region Vérification du type des numéros téléphone / fax / portable
                Adresse adr = new Adresse(txtAdresse.Text, txtAdresseSuite.Text, txtCodePostal.Text, cboVille.Text, cboPays.Text);

                Adresse.AdresseInvalid adresseInvalide = adr.IsAdresseValid;

                // The postal address is checked only when the address is mandatory; the reason
                // code is appended to the message.
                if (mySession.ParamsCommuns.ChampsObl.CmpOblAdresse && adresseInvalide != Adresse.AdresseInvalid.Valid)
                {
                    switch (adresseInvalide)
                    {
                        case Adresse.AdresseInvalid.Adresse:
                            ctlCheck = txtAdresse;
                            break;
                        case Adresse.AdresseInvalid.CodePostal:
                            ctlCheck = txtCodePostal;
                            break;
                        case Adresse.AdresseInvalid.Ville:
                            ctlCheck = cboVille;
                            break;
                        case Adresse.AdresseInvalid.Pays:
                            ctlCheck = cboPays;
                            break;
                    }
                    CtrlIncorrects.Add("L'adresse postale est incorrecte (" + adresseInvalide.ToString() + ")");
                }

                _mail = new AdresseMail(txtMail.Text);
                if (mySession.ParamsCommuns.ChampsObl.CmpOblMail && _mail.IsAdresseMailValid != AdresseMail.AdresseMailInvalid.Valid)
                {
                    ctlCheck = txtMail;
                    CtrlIncorrects.Add("L'adresse e-mail est incorrecte (" + _mail.IsAdresseMailValid.ToString() + ")");
                }

                // The mobile number is checked only when mandatory and not blank, using the
                // current country's dialling code.
                if (BeltaRo.mySession.ParamsCommuns.ChampsObl.CmpOblPortable && txtPortable.Text.Trim() != "")
                {
                    _gsm = new Telephone(txtPortable.Text, _pays.Indicatif, Telephone.TypeNumero.Portable);
                    if (_gsm.IsNumeroPortableValid != Telephone.NumeroInvalid.Valid)
                    {
                        ctlCheck = txtPortable;
                        CtrlIncorrects.Add("Le numéro de portable est incorrect");
                    }
                }

                #endregion

                // All failures go into the list; focus goes to the last failing field.
                if (txtPrenom.Text.Trim() == "")
                {
                    ctlCheck = txtPrenom;
                    CtrlIncorrects.Add("Le prénom doit être renseigné");
                }

                if (txtNom.Text.Trim() == "")
                {
                    ctlCheck = txtNom;
                    CtrlIncorrects.Add("Le nom doit être renseigné");
                    btSave.Enabled = false;

                }
                if (cboCivilite.SelectedIndex == -1)
                {
                    ctlCheck = cboCivilite;
                    CtrlIncorrects.Add("La civilité doit être renseignée");
                    btSave.Enabled = false;
                }

                #region Emission résultat
                // Without ShowMessage the result is OK even when problems exist. With it, the
                // problems are shown in a Yes/No box and that answer is returned; OK only comes
                // back when the list is empty.
                if (ShowMessage)
                {
                    if (CtrlIncorrects.Count > 0)
                    {
                        string mess = "Informations incorrectes :" + Environment.NewLine + Environment.NewLine;
                        foreach (string s in CtrlIncorrects)
                            mess += s + Environment.NewLine;

                        res = _fenetre.ShowMessage(mess, "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (ctlCheck != null)
                            ctlCheck.Focus();
                    }
                    else
                        res = DialogResult.OK;
                }
                return res;
                #endregion
            }
            catch (Exception ex)
            {
                _fenetre.ShowMessage(BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // An exception reports No, which stops the save, the help check and the quit path.
                return DialogResult.No;
            }
            finally { CtrlIncorrects = null; }
        }

        /// <summary>
        /// Enregistrement de la photo du compte
        /// </summary>
        private void SavePhoto(string idCli)
        {
            // Writes only after a change. A missing image stores DBNull; otherwise the image is
            // stored as JPEG bytes.
            if (!_photo_changed)
                return;
            SqlParameter param = new SqlParameter();
            param.ParameterName = "@photo";
            param.IsNullable = true;
            param.SqlDbType = SqlDbType.Image;
            if (picPhoto.Image == null)
                param.Value = DBNull.Value;
            else
            {
                MemoryStream ms = new MemoryStream();
                picPhoto.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                param.Value = ms.ToArray();
            }

            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Parameters.Add(param);
                // idCli is either the loaded code or the id returned by the INSERT in SaveRecord.
                cmd.CommandText = "UPDATE clients SET photo_cli = @photo WHERE id_cli = " + idCli;
                mySession.Cbdd.ExecuteCommand(cmd);
            }
        }
        #endregion

        #region METHODS CONTROLS
        private void LeaveControl(object sender)
        {
            // Trims the text and resets the background; controls whose Text cannot be set are left
            // as they are.
            try { ((Control)sender).Text = ((Control)sender).Text.Trim(); }
            catch { }
            BeltaRo.mySession.Common.ChangerPourFondInactif((Control)sender);
        }

        public string DateDeLaFete(string Prenom)
        {
            string strDate = "";

            // Vérifier si dans la liste des anniversaire
            try
            {
                // Reads prenoms.txt from the application folder line by line, in the system
                // default encoding.
                StreamReader sr = new StreamReader(Application.StartupPath + "\\prenoms.txt", Encoding.Default);
                char[] caract = { ',' };

                string strLine = "";
                while ((strLine = sr.ReadLine()) != null)
                {
                    // A line matches when, without accents and in lower case, it starts with the
                    // first name followed by a comma.
                    if (!mySession.Common.ConvertirChaineSansAccent(strLine.ToLower()).StartsWith(
                        mySession.Common.ConvertirChaineSansAccent(Prenom.ToLower()) + ","))
                        continue;
                    // le prenom a été trouvé dans la liste
                    try
                    {
                        string[] tabDate = strLine.Split(caract);
                        // Only lines with four comma-separated fields count: field 2 is the day
                        // and field 3 the month. When those are 14 and 7, the result is 14 July
                        // 1901 in short-date form. A zero day or month is skipped, later matches
                        // overwrite earlier ones, and any error gives an empty string.
                        if (tabDate.Length == 4)
                        {
                            int m = 0;
                            int j = 0;

                            j = int.Parse(tabDate[2]);
                            m = int.Parse(tabDate[3]);

                            if (j * m != 0)
                                strDate = new DateTime(1901, m, j).ToShortDateString();
                        }
                    }
                    catch { }
                }
            }
            catch { }

            return strDate;
        }

        private void GetPhotoFromFile()
        {
            OpenFileDialog flBref = new OpenFileDialog();
            flBref.Title = "Cherher une image";
            // Only JPEG, bitmap, GIF and PNG files are offered; the photo counts as changed only
            // after OK.
            flBref.Filter = "Images|*.jpg;*.jpeg;*.bmp;*.gif;*.png";
            if (flBref.ShowDialog() == DialogResult.OK)
            {
                picPhoto.Image = Image.FromFile(flBref.FileName);
                _photo_changed = true;
            }
        }

        private void GetPhotoFromCam()
        {
            try
            {
                FrmWebcam frm = new FrmWebcam(null, true, null);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The webcam form hands its picture over in Tag; it is cloned into a new
                        // Bitmap, and any failure leaves the photo unchanged.
                        picPhoto.Image = new Bitmap((Image)((Image)frm.Tag).Clone());
                        _photo_changed = true;
                    }
                    catch { }
                }
            }
            catch (Exception ex) { mySession.Error.WriteError("GetPhotoFromCam", ex, false); }
        }

        /// <summary>
        /// Age du client en fonction de la date de naissance
        /// </summary>
        /// <returns>DateTime Now - BirthDay client</returns>
        private string GetAgeClient()
        {
            // Needs the formatted dd/MM/yyyy text, 10 characters with a numeric year at positions
            // 6 to 9, or the result is empty.
            if (txtNaissance.Text.Length < 10) return "";

            int i;
            if (!int.TryParse(txtNaissance.Text.Substring(6, 4), out i))
                return "";

            DateTime dn;
            if (!DateTime.TryParse(txtNaissance.Text, out dn))
                return "";
            // Age is the elapsed days divided by 365.25, truncated: the day before a 35th birthday
            // gives about 34.997, shown as 34.
            int j = (int)(DateTime.Now.Subtract(dn).TotalDays / 365.25);
            return j.ToString();
        }

        private void DevalidateClient()
        {
            try
            {
                if (_no_event) return;

                if (cboStatutClient.SelectedIndex == -1) return;

                DateTime dtInvalide = new DateTime(1900, 1, 1);
                // Item keys: 0 is "Non", -1 is "Permanent", 1 to 365 are days, and -2 is the
                // inserted "jusqu'au" entry, which returns here so it is not saved again.
                int i = ((KeyValuePair<int, string>)this.cboStatutClient.SelectedItem).Key;
                if (i == -2) return;

                // A number of days sets the end date to now plus that many days after
                // confirmation; a "jusqu'au" entry is inserted at index 1 and selected under the
                // guard, pushing "Permanent" down one place.
                if (i > 0)
                {
                    dtInvalide = DateTime.Now.AddDays(i);
                    string Message = "Le client sera dévalidé jusqu'au " + dtInvalide.ToShortDateString() + Environment.NewLine + "Voulez-vous continuer ?";
                    if (_fenetre.ShowMessage(Message, "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                    _no_event = true;
                    this.cboStatutClient.Items.Insert(1, new KeyValuePair<int, string>(-2, "jusqu'au " + dtInvalide.ToShortDateString()));
                    this.cboStatutClient.SelectedIndex = 1;
                    _no_event = false;
                }

                using (SqlCommand cmd = new SqlCommand())
                {
                    // Written immediately, with need_sync_cli = 1. "Non" stores NULL; "Permanent"
                    // keeps the 1900-01-01 default, which InitStatutClient reads back as
                    // Permanent.
                    cmd.CommandText = "UPDATE clients SET date_devalide=@date,need_sync_cli=1 WHERE id_cli=@id;";
                    if (i == 0)
                        cmd.Parameters.Add(new SqlParameter("@date", DBNull.Value));
                    else
                        cmd.Parameters.Add(new SqlParameter("@date", dtInvalide));
                    cmd.Parameters.Add(new SqlParameter("@id", _client.Code.ToString()));
                    mySession.Cbdd.ExecuteCommand(cmd);
                }
            }
            catch (Exception ex) { _fenetre.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
        }

        private void LoadCboVille()
        {
            try
            {
                cboVille.DataSource = null;
                cboVille.Text = "";
                string CP = txtCodePostal.Text;
                // One leading zero is removed before the lookup, so "01000" is searched as "1000".
                if (CP.StartsWith("0")) CP = CP.Substring(1);
                DataTable dtVilles = mySession.Cbdd.GetDataTable("SELECT Ville from CodePostaux WHERE CodePostal = " + mySession.Cbdd.SqlText(CP));
                // With no matching towns, the city combo stays empty with no list.
                if (dtVilles == null) return;
                if (dtVilles.Rows.Count == 0) return;

                cboVille.DataSource = dtVilles;
                // Chained assignment: both the shown and the value column are Ville.
                cboVille.DisplayMember = cboVille.ValueMember = cboVille.DisplayMember = "Ville";
                cboVille.SelectedIndex = -1;
                // Opens the list and focuses the city combo so a town can be picked right away.
                cboVille.DroppedDown = true;
                cboVille.Focus();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                mySession.Error.WriteError("Form1.LoadCboVille", ex);
            }
        }

        private bool AssocierBadge(FrmAskBarCode.ShowFidelites Mode)
        {
            try
            {
                // With a badge already set, anything but Yes keeps it and reports true.
                if (_client.CB.BarCode != "")
                {
                    if (_fenetre.ShowMessage("Un badge est déjà attribué à cette fiche. Êtes-vous sûr de vouloir ré-attribuer le badge ?",
                        "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return true;
                    }
                }

                // The prompt stores the new code on _client.CB; an empty code afterwards means no
                // badge was given, and false is returned.
                ctlAskBadge.AskCodeBadge(_client, Mode);
                if (_client.CB.BarCode == "")
                    return false;

                lblBadgeNum.Text = _client.CB.BarCode;
                return true;
            }
            catch (Exception ex)
            {
                mySession.Error.WriteError("AssocierBadge", ex);
                return false;
            }
        }

        private void SetInvalidControl(CheckBox Chk, TextBox txt)
        {
            // Validates again, then styles the field: struck out in red when flagged, otherwise
            // font and colours copied from txtNom and the background from txtPortable.
            Checkvalide(false);
            Font fnt = txt.Font;

            if (Chk.Checked)
            {
                txt.Font = new Font(fnt, FontStyle.Strikeout);
                txt.ForeColor = Color.Red;
            }
            else
            {
                txt.Font = txtNom.Font;
                txt.ForeColor = txtNom.ForeColor;
                txt.BackColor = txtPortable.BackColor;
            }

        }

        private void SetInvalidAdresse()
        {
            // Same styling for both address lines, the postcode and the city, using txtAdresse's
            // current font as the base for the strike-out.
            Checkvalide(false);
            Font fnt = txtAdresse.Font;

            if (chkNPAI.Checked)
            {
                txtAdresse.Font = new Font(fnt, FontStyle.Strikeout);
                txtAdresse.ForeColor = Color.Red;

                txtAdresseSuite.Font = new Font(fnt, FontStyle.Strikeout);
                txtAdresseSuite.ForeColor = Color.Red;

                txtAdresse.Font = new Font(fnt, FontStyle.Strikeout);

                txtCodePostal.Font = new Font(fnt, FontStyle.Strikeout);
                txtCodePostal.ForeColor = Color.Red;

                cboVille.Font = new Font(fnt, FontStyle.Strikeout);
                cboVille.ForeColor = Color.Red;
            }
            else
            {
                txtAdresse.Font = txtNom.Font;
                txtAdresse.ForeColor = txtNom.ForeColor;

                txtAdresseSuite.Font = txtNom.Font;
                txtAdresseSuite.ForeColor = txtNom.ForeColor;

                txtCodePostal.Font = txtNom.Font;
                txtCodePostal.ForeColor = txtNom.ForeColor;

                cboVille.Font = txtNom.Font;
                cboVille.ForeColor = txtNom.ForeColor;
            }
        }

        private void SetNewNpai()
        {
            try
            {
                Checkvalide(false);
                Font fnt = txtAdresse.Font;

                if (chkNPAI.Checked)
                {
                    DateTime dt;

                    // La date Nday ne dois pas prendre l'année 1900
                    if (DateTime.TryParse(lblDateNpai.Text, out dt))
                        if (dt.Year == 1900) lblDateNpai.Text = "";
                    // Si la date nday est indéterminé on met la date courante
                    if (lblDateNpai.Text == null || lblDateNpai.Text == "")
                        lblDateNpai.Text = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                    // Unchecking hides the date but keeps its text.
                    lblDateNpaiTitre.Visible = lblDateNpai.Visible = true;
                }
                else lblDateNpaiTitre.Visible = lblDateNpai.Visible = false;
                SetInvalidAdresse();
            }
            catch (Exception ex)
            {
                mySession.Error.WriteError("Form1.SetNewNpai", ex);
            }
        }

        private void DropDownCombo(ComboBox cbo)
        {
            // Clearing the selection under the guard keeps cboCivilite's handler from jumping to
            // the name.
            _no_event = true;

            cbo.SelectedIndex = -1;
            cbo.DroppedDown = true;
            cbo.Focus();
            this.Cursor = Cursors.Default;

            _no_event = false;
        }

        private void DropCiviliteCombo()
        {
            string civilite = null;

            if (_client != null && _client.RowCli != null)
            {
                civilite = _client.RowCli["civilite_cli"].ToString();
            }
            // No client, no row, an empty civility or id "4" opens the civility list; any other
            // value focuses the name and loads it into the keyboard.
            if (civilite == null || civilite == "4" || civilite == "")
            {
                DropDownCombo(this.cboCivilite);
                _active_control = this.cboCivilite;
            }
            else
            {
                this.txtNom.Focus();
                _active_control = this.txtNom;
                ctlClavier.Value = txtNom.Text;
            }
        }

        private void SetSettingsFont(Control ctl)
        {
            switch (ctl.GetType().Name)
            {
                case "CheckBox": return;
                case "Label": return;
            }
            switch (ctl.Tag.ToString())
            {
                case "date_npai_cli": return;
            }

            try
            {
                ctl.ForeColor = BeltaRo.mySession.ParamsCommuns.FontAndSettings.ForeColor;
                ctl.Font = BeltaRo.mySession.ParamsCommuns.FontAndSettings.Font;
            }
            catch { }
        }
        #endregion

        #region INITS
        private void InitCbo(ComboBox cbo, string strSql, string DisplayMember)
        {
            // A null table leaves the combo untouched. Column 0 of each query is the id that
            // InitControl matches and GetFieldsAndValues stores.
            DataTable dt = mySession.Cbdd.GetDataTable(strSql);
            if (dt == null)
                return;
            cbo.DataSource = dt;
            cbo.DisplayMember = DisplayMember;
            cbo.SelectedIndex = -1;
        }

        private void InitCbo()
        {
            // Binding raises SelectedIndexChanged; the guard keeps cboCivilite from moving focus
            // and cboPays's handler from reacting to code.
            _no_event = true;
            InitCbo(cboCivilite, "SELECT id_civ, lib_civ, sexe_civ FROM Civilites", "lib_civ");
            InitCbo(cboPays, "SELECT id_pays, lib_pays FROM Pays", "lib_pays");
            InitCbo(cboGroupe, "SELECT id_group, lib_group FROM Groupes", "lib_group");
            InitCbo(cboActivite, "SELECT id_activ, lib_activ FROM Activites", "lib_activ");

            BeltaRo.WO.InitCboTypeFidel(cboTypeFidelisation, null);
            _no_event = false;
        }

        private void InitPhoto()
        {
            try
            {
                // An empty row or NULL photo leaves the picture box as InitRecord cleared it;
                // errors are ignored.
                string Sql = "SELECT photo_cli FROM Clients WHERE id_cli = " + _client.Code.ToString();
                DataRow dr = mySession.Cbdd.GetDataRow(Sql);
                if (dr == null) return;
                if (dr[0] == DBNull.Value) return;
                using (MemoryStream ms = new MemoryStream((byte[])dr["photo_cli"]))
                {
                    // Copied into a new Bitmap so the picture does not depend on the stream closed
                    // by the using block.
                    this.picPhoto.Image = new Bitmap(Image.FromStream(ms));
                }
            }
            catch { }
        }

        private void InitStatutClient()
        {
            // The list is rebuilt for each client: "Non" with key 0, "Permanent" with -1, then 1
            // to 365 days; the pair's Value is the shown text.
            cboStatutClient.Items.Clear();
            cboStatutClient.Items.Add(new KeyValuePair<int, string>(0, "Non"));
            cboStatutClient.Items.Add(new KeyValuePair<int, string>(-1, "Permanent"));
            cboStatutClient.DisplayMember = "Value";

            for (int i = 1; i < 366; i++)
            {
                cboStatutClient.Items.Add(new KeyValuePair<int, string>(i, i.ToString() + (i == 1 ? " jour" : " jours")));
            }

            DateTime dt = new DateTime();
            // A date that cannot be parsed, including a NULL, leaves nothing selected.
            if (_client.RowCli["date_devalide"] == null || !DateTime.TryParse(_client.RowCli["date_devalide"].ToString(), out dt))
                return;
            _no_event = true;
            if (_client.RowCli["date_devalide"] == DBNull.Value)
                cboStatutClient.SelectedIndex = 0;
            else
            {
                // 1 January 1900 means Permanent; a future date gets its own "jusqu'au" entry at
                // index 1; a past date shows "Non".
                if (dt.Year == 1900 && dt.Month == 1 && dt.Day == 1)
                    cboStatutClient.SelectedIndex = 1;
                else if (dt > DateTime.Now)
                {
                    cboStatutClient.Items.Insert(1, new KeyValuePair<int, string>(-2, "jusqu'au " + dt.ToShortDateString()));
                    cboStatutClient.SelectedIndex = 1;
                }
                else
                    cboStatutClient.SelectedIndex = 0;
                _no_event = false;
            }
        }

        private void ResetControl(Control ctl)
        {
            string Champ = ctl.Tag.ToString();

            // Clears by exact type name; other control types keep their content.
            switch (ctl.GetType().Name)
            {
                case "TextBox": ((TextBox)ctl).Text = ""; break;
                case "MaskedTextBox": ((MaskedTextBox)ctl).Text = ""; break;
                case "Label": ((Label)ctl).Text = ""; break;
                case "ComboBox": ((ComboBox)ctl).SelectedIndex = -1; break;
                case "CheckBox": ((CheckBox)ctl).Checked = false; break;
            }
        }

        private void InitControl(Control Ctrl)
        {
            try
            {
                foreach (Control ctl in Ctrl.Controls)
                {
                    // Children are loaded before the parent's own Tag is tested.
                    if (ctl.HasChildren)
                        InitControl(ctl);
                    if (ctl != pnlCont)
                    {
                        if (ctl.Tag == null)
                            continue;
                        if (ctl.Tag.ToString() == "NO_TAG")
                            continue;
                    }

                    string Champ = ctl.Tag.ToString();
                    this.ResetControl(ctl);
                    // A new card gets an empty old value for every tagged column. The dictionaries
                    // must be fresh, as InitRecord makes them: Add throws on a repeated column,
                    // and the catch then shows an error and stops the walk.
                    if (_client == null)
                    {
                        _lstOldValues.Add(Champ, "");
                        continue;
                    }
                    // One query per tagged control, with the Tag used as the column name, so every
                    // tagged control needs a matching Clients column.
                    string Sql = "SELECT " + Champ + " FROM Clients WHERE id_cli = " + _client.Code.ToString();
                    DataRow dr = BeltaRo.mySession.Cbdd.GetDataRow(Sql);
                    if (dr == null)
                        continue;
                    string V = dr[0].ToString();

                    _lstNewValues.Add(Champ, "");

                    DateTime dt = new DateTime(1900, 1, 1);
                    long i = 0;
                    double r = 0;
                    switch (ctl.GetType().Name)
                    {
                        case "TextBox":
                            TextBox txt = (TextBox)ctl;
                            txt.Text = V;

                            // Birth and name-day dates are shown in short-date form, unless the
                            // year is 1900, in which case the raw value stays.
                            if (Champ == "naissance_cli" || Champ == "fete_cli")
                            {
                                if (V != "")
                                {
                                    DateTime.TryParse(V, out dt);
                                    if (dt.Year != 1900)
                                    {
                                        V = dt.ToShortDateString();
                                        txt.Text = V;
                                    }
                                }
                            }
                            _lstOldValues.Add(Champ, V);
                            continue;
                        case "Label":
                            Label lbl = (Label)ctl;
                            // Labels try a date first, then a whole number, then a number with two
                            // decimals (points excepted): "120" for the balance ends as "120.00",
                            // and for points as "120". The badge code always keeps its raw text.
                            dt = mySession.Cbdd.SqlDateFromSql(V);
                            lbl.Text = dt.ToShortDateString() + " " + dt.ToShortTimeString();

                            if (long.TryParse(V, out i))
                            {
                                lbl.Text = i.ToString();
                            }

                            if (double.TryParse(V, out r) && Champ != "points_cli")
                            {
                                lbl.Text = r.ToString("0.00");
                            }

                            if (lbl.Text == "" || Champ == "badge_cli") lbl.Text = V;
                            _lstOldValues.Add(Champ, lbl.Text);
                            continue;
                        case "ComboBox":
                            ComboBox cbo = (ComboBox)ctl;
                            // The city is free text and is restored as stored.
                            if (Champ == "ville_cli" && cbo.Name == "cboVille")
                            {
                                cbo.Text = V;
                                _lstOldValues.Add(Champ, cbo.Text);
                                continue;
                            }
                            if (cbo.Items.Count == 0)
                            {
                                _lstOldValues.Add(Champ, V);
                                continue;
                            }
                            try
                            {
                                // Looks for the row whose id column equals the stored value and
                                // shows its label, which becomes the old value; the loyalty-type
                                // combo keeps the raw value instead.
                                foreach (DataRowView drv in cbo.Items)
                                {
                                    string val = drv[0].ToString();
                                    if (val == V)
                                    {
                                        if (cbo == cboTypeFidelisation)
                                        {
                                            _lstOldValues.Add(Champ, V);
                                            cbo.Text = V;
                                        }
                                        else
                                        {
                                            _lstOldValues.Add(Champ, drv[1].ToString());
                                            cbo.Text = drv[1].ToString();
                                        }
                                        break;
                                    }
                                }
                                // When no row matched, this lookup throws for the missing key and
                                // the catch stores an empty old value.
                                if (_lstOldValues[Champ] == "") continue;
                            }
                            catch
                            {
                                _lstOldValues.Add(Champ, "");
                            }
                            continue;
                        case "CheckBox":
                            CheckBox chk = (CheckBox)ctl;
                            // "1" or "True" counts as checked.
                            chk.Checked = V == "1" || V == "True" ? true : false;
                            _lstOldValues.Add(Champ, chk.Checked ? "True" : "False");
                            continue;
                    }
                }
            }
            catch (Exception ex)
            {
                _fenetre.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void InitControls()
        {
            try
            {
                ctlClavier.SetUpperCase(ControleClavierAlpha.KeyMotion.UpperCase);
                // The photo panel follows the touch-photo setting but is hidden outside touch
                // mode; InitLevelUser may show it again.
                pnlPhoto.Visible = BeltaRo.mySession.Conf.ConfTactile.TactilePhoto;
                _gsm = new Telephone();
                _pays = new Pays();
                _mail = new AdresseMail();
                _record_changed = false;
                _photo_changed = false;
                _lstOldValues = new Dictionary<string, string>();
                _lstNewValues = new Dictionary<string, string>();
                _strFields = "";
                _strValues = "";
                _strUpDate = "";
                _cmd = null;
                _no_event = true;

                if (!BeltaRo.mySession.Conf.ConfTactile.IsTactile)
                {
                    pnlPhoto.Visible = false;
                }
                _no_event = false;
                this.SetVisibilityControls();
            }
            catch (Exception ex)
            {
                _fenetre.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                mySession.Error.WriteError("InitControls", ex);
            }
        }

        private void SetVisibilityControls()
        {
            // -- FICHE CLIENT -------------------------- FICHE CLIENT --
            lblNaissance.Visible = txtNaissance.Visible =
                lblAge.Visible = txtAge.Visible = lblFormatDateNaissance.Visible =
                mySession.ParamsCommuns.FicheClient.Champs.Naissance;
            lblAdresse.Visible = txtAdresse.Visible =
                lblAdresseSuite.Visible = txtAdresseSuite.Visible = 
                mySession.ParamsCommuns.FicheClient.Champs.Adresse;
            lblCodePostal.Visible = txtCodePostal.Visible =
                lblVille.Visible = cboVille.Visible = chkNPAI.Visible = 
                mySession.ParamsCommuns.FicheClient.Champs.Adresse;
            lblDateNpaiTitre.Visible = lblDateNpai.Visible = mySession.ParamsCommuns.FicheClient.Champs.Adresse;
            lblPortable.Visible = txtPortable.Visible =
                lblIndicatif.Visible = chkGSMHS.Visible = 
                mySession.ParamsCommuns.FicheClient.Champs.Portable;
            lblIndicatif.Visible = chkGSMHS.Visible = mySession.ParamsCommuns.FicheClient.Champs.Portable;
            lblMail.Visible = txtMail.Visible = chkMailHS.Visible = mySession.ParamsCommuns.FicheClient.Champs.Mail;
            lblPays.Visible = cboPays.Visible = mySession.ParamsCommuns.FicheClient.Champs.Pays;
            lblActivite.Visible = cboActivite.Visible = mySession.ParamsCommuns.FicheClient.Champs.Activite;
            lblSociete.Visible = txtSociete.Visible = mySession.ParamsCommuns.FicheClient.Champs.Societe;
            lblGroupe.Visible = cboGroupe.Visible = mySession.ParamsCommuns.FicheClient.Champs.Groupe;
            lblCommentTitre.Visible = txtComment.Visible = mySession.ParamsCommuns.FicheClient.Champs.Comments;



            // -- FICHE CLIENT "les panels" ------------------- FICHE CLIENT --
            // - Activation/de validation client
            pnlDevalide.Visible = mySession.ParamsCommuns.FicheClient.Champs.Activation;

            // - Panel Dates
            pnlDates.Visible = mySession.ParamsCommuns.FicheClient.Panneaux.Dates;
            // - Panel Badge
            pnlBadge.Visible = mySession.ParamsCommuns.FicheClient.Panneaux.Badge;
            // - Panel CA annuel
            pnlCa.Visible = mySession.ParamsCommuns.FicheClient.Panneaux.Ca;

            // - Panel Medias et Champs persos
            pnlMediasChamps.Visible = mySession.ParamsCommuns.FicheClient.Panneaux.Medias;


            // -- FICHE CLIENT "les commandes" ------------- FICHE CLIENT --
            // - Attribuer nouvelle Carte
            btnAssocierBadge.Visible = mySession.ParamsCommuns.FicheClient.Commandes.AttribCarte;
            // - Simuler Carte
            btnSimulerBadge.Visible = mySession.ParamsCommuns.FicheClient.Commandes.SimulBadge;
            // - Historique du client
            btnHisto.Visible = mySession.ParamsCommuns.FicheClient.Commandes.Historiques;
            // - Annuler la dernière dépense
            btAnnluerDepense.Visible = mySession.ParamsCommuns.FicheClient.Commandes.DerniereDepense;


            // -- FICHE CLIENT -------------------------- FICHE CLIENT --
            if (mySession.ParamsCommuns.CollecteDonnee) DisplayFicheCollecteDonneee();
        }

        /// <summary>
        /// Affiche la fiche client Collecte de donnée
        /// </summary>
        private void DisplayFicheCollecteDonneee()
        {
            // Masquer les controls non utilisés
            foreach (Control ctl in this.pnlCont.Controls)
            {
                // Data-collection mode keeps only the identity panel and the button panel, with
                // delete shown.
                if (ctl != this.pnlGen && ctl != this.pnlButtons)
                    ctl.Visible = false;
            }

            this.btDeleteClient.Visible = true; // Bouton supprimer client visible

            // centrer le panel principal fiche client
            _fenetre.CentrerControlSurParent(this.pnlGen, Fenetres.CentrerControl.Vertical);

            // Recalcul de la position des controles
            // 1) Civilité
            // +50
            // 2) Nom
            // +50
            // 3) Prénom
            // +80
            // 4) Age + date de naissance
            // +80
            // 5) Pays
            // +50
            // 6) Téléphone portable, indicatif

            int t = 112;
            // Fields are stacked from 112 px down, with gaps of 50 px, or 80 px around the
            // birth-date row.
            this.LblCivLib.Top = this.cboCivilite.Top = t;
            t += 50;
            this.lblNom.Top = this.txtNom.Top = t;
            t += 50;
            this.lblPrenomLib.Top = this.txtPrenom.Top = t;
            t += 80;
            this.lblNaissance.Top = this.txtNaissance.Top = t;
            this.lblFormatDateNaissance.Top = this.lblAge.Top = this.txtAge.Top = t;
            t += 80;
            this.lblPays.Top = this.cboPays.Top = t;
            t += 50;
            this.lblPortable.Top = this.lblIndicatif.Top = this.txtPortable.Top = t;
        }

        private void SetBadgeAndDates()
        {
            // Replaces the label values loaded by InitControl with the client object's badge and
            // dates.
            lblBadgeNum.Text = _client.CB.BarCode;
            lblCreeLe.Text = _client.dtCreation.ToShortDateString() + " " + _client.dtCreation.ToShortTimeString();
            lblModifieLe.Text = _client.dtModification.ToShortDateString() + " " + _client.dtModification.ToShortTimeString();
            lblLastVisit.Text = _client.dtDerniereVisite.ToShortDateString() + " " + _client.dtDerniereVisite.ToShortTimeString();
        }

        private void SetMontants()
        {
            // Reloads the client first, so figures reflect any history change just made.
            _client.InitClient(false);

            if (_client.Fidelite == null)
                return;

            // A spending programme shows spend figures and a visit programme shows visit figures;
            // if both flags are set, the visit figures are written last and stay.
            if (_client.Fidelite.IsDepense)
            {
                lblSolde.Text = _client.SoldeDepense.ToString("0.00");
                lblPoints.Text = _client.PointsDepense.ToString("0");
            }
            if (_client.Fidelite.IsPassage)
            {
                lblSolde.Text = _client.SoldePassage.ToString("0.00");
                lblPoints.Text = _client.PointsPassage.ToString("0");
            }
            lblCAAn.Text = _client.CaAnnuel.ToString("0");
            lblPanierMoyen.Text = _client.CaMoyen.ToString("0");
        }

        /// <summary>
        /// Initialisation de l'enregistrement
        /// </summary>
        /// <param name="fromForm"></param>
        /// <param name="client"></param>
        public void InitRecord(FromForm fromForm, Client client = null)
        {
            try
            {
                _from_Form = fromForm;
                _client = client;
                // Fresh dictionaries are required because InitControl uses Add, which throws on
                // existing keys.
                _lstNewValues = new Dictionary<string, string>();
                _lstOldValues = new Dictionary<string, string>();

                _no_event = true;
                // The delete button and loyalty commands appear only for an existing card; a
                // Fidelisation origin then hides delete, simulate and assign.
                this.btDeleteClient.Visible = pnlCommandFidel.Visible = this._client != null;
                this.lblDateNpaiTitre.Visible = this.lblDateNpai.Visible = false;
                cboVille.DataSource = null;
                cboVille.Items.Clear();
                this.picPhoto.Image = null;
                ctlNumericOnly = new List<Control>() { txtNaissance, txtFete, txtAge, txtPortable, txtCodePostal };
                ctlAlphaOnly = new List<Control>() { txtNom, txtPrenom, txtSociete, cboVille };
                ctlAlphaNumeric = new List<Control>() { txtAdresse, txtAdresseSuite, txtMail, txtComment, txtSociete };
                if (fromForm == FromForm.Fidelisation)
                {
                    btDeleteClient.Visible = false;
                    btnSimulerBadge.Visible = false;
                    btnAssocierBadge.Visible = false;
                }
                // Only these five panels are loaded; their tagged controls form the columns that
                // can be saved.
                InitControl(pnlGen);
                InitControl(pnlDevalide);
                InitControl(pnlActiviteGroupe);
                InitControl(pnlDates);
                InitControl(pnlBadge);

                // A new card opens the civility list and stops here, with the guard lowered.
                if (_client == null)
                {
                    cboCivilite.DroppedDown = true;
                    cboCivilite.Focus();
                    _no_event = false;
                    return;
                }
                InitPhoto();
                InitStatutClient();
                SetNewNpai();
                SetInvalidControl(chkGSMHS, txtPortable);
                SetInvalidControl(chkMailHS, txtMail);
                SetBadgeAndDates();
                SetMontants();
                // With no badge, the prompt appears when there is no programme or the programme
                // requires loyalty: all programmes are offered, or only the authorised ones when a
                // programme and type are already known.
                if (_client.CB.BarCode == "")
                {
                    if (_client.Fidelite == null || _client.Fidelite.DoitFideliser)
                    {
                        FrmAskBarCode.ShowFidelites fidelite = FrmAskBarCode.ShowFidelites.All;
                        if (_client.Fidelite != null && _client.TypeFidel != "")
                            fidelite = FrmAskBarCode.ShowFidelites.Authorize;
                        AssocierBadge(fidelite);
                    }
                }
                // Shows the client's programme type, or the first entry when it has none.
                if (_client.TypeFidel != "")
                {
                    cboTypeFidelisation.Text = _client.TypeFidel;
                }
                else
                {
                    if (cboTypeFidelisation.Items.Count > 0)
                        cboTypeFidelisation.SelectedIndex = 0;
                }
                ctlMedias.InitControle(_client.Code.ToString(), TypeHis.na);


                // The guard drops only after loading, so none of the setup above triggered
                // validation or navigation.
                _no_event = false;

                // With a programme, the loyalty commands, turnover and badge panels need
                // DoitFideliser, and the last two also need their panel setting.
                if (_client.Fidelite != null)
                {
                    pnlCommandFidel.Visible = _client.Fidelite.DoitFideliser;
                    pnlCa.Visible = _client.Fidelite.DoitFideliser && mySession.ParamsCommuns.FicheClient.Panneaux.Ca;
                    pnlBadge.Visible = _client.Fidelite.DoitFideliser && mySession.ParamsCommuns.FicheClient.Panneaux.Badge;
                }
                this.InitControlsParentEnfants();
            }
            catch (Exception ex)
            {
                _fenetre.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "Attention", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void InitLevelUser()
        {
            // Runs after SetVisibilityControls, so the user's credit right decides these two
            // buttons, overriding the configuration.
            btnSimulerBadge.Visible = mySession.User.credit_fid_ok;
            btAnnluerDepense.Visible = mySession.User.credit_fid_ok;
            // Overrides InitControls: the photo panel shows whenever either photo setting is on.
            pnlPhoto.Visible = BeltaRo.mySession.Conf.ConfTactile.TactilePhoto
                || BeltaRo.mySession.Conf.PrendrePhoto;
        }
        #endregion
    }
}
