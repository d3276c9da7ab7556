/*
 * Runs the cashier loyalty window: a code typed or scanned into the badge field goes to the
 * loyalty control on Return or on a keyboard move key, and the outcome is exposed through Result.
 * The on-screen keyboard writes into the text box tracked in _active_control. A one-second timer,
 * enabled only when a sync flag is set, closes the window at the configured hour. Closing from Wo
 * asks for confirmation unless Tag holds "LOGIN".
 */
using System;
using System.Data;
using System.Windows.Forms;
using BeltaRo;
using ControleClavierAlphaSpace;

namespace ControleModuleCaissier
{
    public partial class FrmModuleCaissier : Form
    {
        /// <summary>
        /// Set by each scan from the loyalty control, then read by the host control after the
        /// dialog closes.
        /// </summary>
        public Result Result;
        public bool ShowFicheOnly = false;
        
        /// <summary>
        /// Text box the on-screen keyboard writes into, set when the badge field is entered or
        /// left.
        /// </summary>
        private Control _active_control;
        private Fenetres _fenetre;
        private Result _result;
        int IdEtab = -1;

        public FrmModuleCaissier()
        {            
            InitializeComponent();
            _result = new Result();
            IdEtab = mySession.ParamsCommuns.CodeEtablissement;
            tmrMessToWo.Enabled = mySession.Conf.MustSyncDn || mySession.Conf.MustSyncUp;
            // Overrides the designer's 60000 ms, so the close-hour check runs every second; when
            // the timer is enabled, Load also runs one tick at once.
            tmrMessToWo.Interval = 1000;
            if (tmrMessToWo.Enabled) Load += (s, ev) => tmrMessToWo_Tick(this, null);
            ctlClavier.SetUpperCase(ControleClavierAlpha.KeyMotion.Monte);
        }

        private void ShowFrmSaisie()
        {
            ctlSaisieBorne.SaisieBorne(ControleSaisieBorne.FormCallSaisieCnil.Creation);
            txtRechBadge.Focus();
        }

        private void Fideliser(Client client)
        {
           
        }

        private bool RechercherBadge(string _badge, bool _showInDGV, bool _showClient, DataTable dtClient)
        {
            // Quotes are doubled so a badge containing ' stays inside the SQL literal; a null
            // badge becomes an empty one.
            string ret = WO.RechercherClients("", " WHERE badge_cli='" + (_badge ?? "").Replace("'", "''") + "'", ref dtClient, true, true, "");
            if (ret == null || ret == "") return false;

            ret = "SELECT * FROM Clients WHERE id_cli = " + dtClient.Rows[0]["id_cli"].ToString();
            DataRow dr = mySession.Cbdd.GetDataRow(ret);
            if (dr == null) return false;
            
            int id_cli = int.Parse(dr["id_cli"].ToString());
            Client client = new Client(id_cli, true);
            // A devalidated client still counts as found (true), but it is only warned about and
            // not passed on.
            if (client.Devalidated)
            {
                ctlMessageBox.ShowMessage("Ce client est dévalidé !", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }
            Fideliser(client);
            return true;
        }

        void TraiterCodeBarre()
        {            
            CodeBarre CB = new CodeBarre(txtRechBadge.Text);            
            ctlFidelisation.ShowFicheOnly = ShowFicheOnly;
            ctlFidelisation.Fideliser(CB);
            this.Result = ctlFidelisation.Result;
            // From Ctx a single scan ends the window; otherwise the field is cleared for the next
            // scan.
            if (mySession.AppFrom == ApplicationFrom.Ctx)
            {
                this.Close();
            }
            else
            {
                txtRechBadge.Text = "";
                txtRechBadge.Focus();
            }
        }


        private void txtRechBadge_Enter(object sender, EventArgs e)
        {
            _active_control = (Control)sender;
            if (sender is TextBox) ctlClavier.Value = ((TextBox)sender).Text;
        }

        private void txtRechBadge_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Returning here skips the clearing below, so ordinary keystrokes stay in the
                // field; only Return processes the code and then clears it, even after an error.
                if (e.KeyCode != Keys.Return) return;

                if (sender == txtRechBadge)
                    TraiterCodeBarre();
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            txtRechBadge.Text = "";
            txtRechBadge.Focus();
        }

        private void FrmModuleCaissier_Load(object sender, EventArgs e)
        {
            if (!mySession.Conf.ConfTactile.IsTactile)
            {
                ctlClavier.Visible = false;
                lblTitre.Visible = false;
            }
            else
            {
                // Touch mode goes borderless and maximized; the Resize raised by maximizing
                // arrives before _fenetre exists, so it does no centering.
                this.FormBorderStyle = FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;
            }
            _fenetre = new Fenetres(this);          
            // Direct client creation is offered only when running from Wo.
            btCreaClient.Visible = mySession.AppFrom == ApplicationFrom.Wo;
            mySession.Cbdd.GetDescriptionFields("Clients");

            txtRechBadge.Focus();       
        }

        private void txtIdent_Enter(object sender, EventArgs e)
        {
            _active_control = (Control)sender;
            if (sender is TextBox) ctlClavier.Value = ((TextBox)sender).Text;
        }

        private void txtRechNom_Leave(object sender, EventArgs e)
        {
            // Keeps the field as the keyboard's target after focus moves away, for example onto a
            // keyboard button.
            _active_control = (Control)sender;
            if (sender is TextBox)
            {
                ctlClavier.Value = ((TextBox)sender).Text;
            }
        }

        private void ctlClavier_BoutonKey_Click(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
        {
            if (!(_active_control is TextBox)) return;

            TextBox txt = (TextBox)_active_control;
            txt.Text = e.Text;
            txt.SelectionStart = e.SelStart;
            txt.SelectionLength = e.SelEnd;
            txt.Focus();
        }

        private void ctlClavier_BoutonKey_Move(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
        {
            if (!(_active_control is TextBox)) return;

            TextBox txt = (TextBox)_active_control;
            txt.Text = e.Text;
            txt.SelectionStart = e.SelStart;
            txt.SelectionLength = e.SelEnd;
            txt.Focus();
            // A move key on a non-empty badge field submits it like Return; the box is emptied
            // afterward either way.
            if (_active_control == txtRechBadge && txtRechBadge.Text.Length > 0) 
            {
                TraiterCodeBarre();
            }
            txt.Text = "";
        }
        
        private void btQuit_Click(object sender, EventArgs e)
        {
            Close();
        }
        
        private void FrmModuleCaissier_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only Wo asks for confirmation; other callers close directly.
            if (mySession.AppFrom != ApplicationFrom.Wo) return;

            // Tag "LOGIN", set by double-clicking the logo, skips the question; answering No
            // cancels the close and clears Tag.
            if (Tag == null || Tag.ToString() != "LOGIN")
            {
                DialogResult dr_res = ctlMessageBox.ShowMessage("Voulez-vous vraiment quitter WeaponOffice ?", "QUITTER", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (dr_res != DialogResult.Yes) { Tag = null; txtRechBadge.Focus(); e.Cancel = true; }
            }
        }

        private void CheckCloseApp()
        {
            // -1 disables the automatic close.
            if (mySession.Conf.AppCloseHour == -1) 
                return;
            
            // Users with parameter rights are not closed automatically.
            if (mySession.User.btn_parametres_ok) 
                return;

            // Example: with AppCloseHour 22, any tick from 22:00 to 22:59 calls Close, so a
            // refused close is asked again on the next tick.
            if (mySession.Conf.AppCloseHour == DateTime.Now.Hour)
                this.Close();
        }

        private void tmrMessToWo_Tick(object sender, EventArgs e)
        {
            // Stopped so that no tick runs while the check is in progress, and restarted only if
            // the form has not been disposed.
            tmrMessToWo.Stop();
            CheckCloseApp();
            if (!IsDisposed) tmrMessToWo.Start();
        }

        private void btCreaClient_Click(object sender, EventArgs e)
        {
            ShowFrmSaisie();
        }

        private void picLogin_Click(object sender, EventArgs e)
        {
            this.Tag = "LOGIN";
            Close();
        }

        private void FrmModuleCaissier_Activated(object sender, EventArgs e)
        {
        }

        private void FrmModuleCaissier_Resize(object sender, EventArgs e)
        {
            // Ignores resizes that come before Load has created _fenetre and those that happen
            // while the form is hidden.
            if (_fenetre == null) return;
            if (!Visible)return;
            _fenetre.CenterForm(true);
        }
    }
}
