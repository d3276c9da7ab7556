/*
 * Asks for the amount spent on a loyalty card tied to another establishment and hands it to the
 * caller through Tag with DialogResult.OK. The constructor looks up the establishment name and
 * makes the amount box the keyboard's target. Return, the keyboard's Move event and validation all
 * go through btnValidDepense_Click, which parses the amount, asks for confirmation above the alert
 * threshold and closes. Quitting leaves Tag null.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ControleFidelisation
{
    public partial class FrmFideliserCarteAutrePV : Form
    {
        #region Variables génerales a la classe

        //Contrôle de saisie actif, alimenté par le clavier virtuel
        private Control _active_control;
        BeltaRo.Fenetres _fenetres;

        #endregion

        #region Initialisation
        public FrmFideliserCarteAutrePV(int IdEtab)
        {
            InitializeComponent();

            _fenetres = new BeltaRo.Fenetres(this);
            _fenetres.CenterForm(true);

            _fenetres.CentrerControlSurParent(pnlCont, BeltaRo.Fenetres.CentrerControl.Horizontal);

            //Si affichage non tactile
            if (!BeltaRo.mySession.Conf.ConfTactile.IsTactile)
            {
                ctlClavier.Visible = false;
                // Ends the form 20 pixels below the panel, so no empty area remains where the
                // hidden keyboard sat.
                this.Height = pnlCont.Top + pnlCont.Height + 20;
            }

            string sSQL = "SELECT Societe_etab FROM EtablissementsAutorises WHERE Code_etab = " + IdEtab.ToString();
            DataRow dr = BeltaRo.mySession.Cbdd.GetDataRow(sSQL);
            // With no matching row the form is cut to 126 pixels high and _active_control stays
            // null, so keyboard clicks are ignored.
            if (dr == null)
            {
                this.Height = 126;
            }
            else
            {
                lblEtab.Text = dr[0].ToString();
                _active_control = txtMontantDep;
            }

        }

        #endregion

        private void txtMontantDep_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits (48-57), comma (44), dot (46) and backspace (8) get through; any other
            // key is swallowed.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 44 && e.KeyChar != 46 && e.KeyChar != 8)
                e.Handled = true;
        }

        private void btnValidDepense_Click(object sender, EventArgs e)
        {
            double montant = 0;
            
            // The rewritten text is written back into the box before parsing, so the user sees
            // what was parsed.
            txtMontantDep.Text = BeltaRo.WO.SetDecimalSeparator(txtMontantDep.Text);
            if (double.TryParse(txtMontantDep.Text, out montant))
            {
                // The test is strictly greater: with AlerteMontant at 100, 150 asks for
                // confirmation but 100 does not. Cancel keeps the form open for correction.
                if (montant > BeltaRo.mySession.Conf.AlerteMontant)
                {
                    if (_fenetres.ctlMessageBox.ShowMessage("Le montant que vous avez entré est supérieur à " + BeltaRo.mySession.Conf.AlerteMontant.ToString()
                        + " euros, confirmez-vous cette dépense ?", "Attention", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
                        == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // The caller reads the amount as a boxed double from Tag.
                Tag = montant;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // An empty box fails parsing with no message, so validating with nothing typed
                // does nothing.
                if (txtMontantDep.Text != "")
                    _fenetres.ctlMessageBox.ShowMessage("Valeur incorrecte !", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void txtMontantDep_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnValidDepense_Click(sender, new EventArgs());
            }
        }

        private void ctlClavier_BoutonKey_Click(object sender, ControleClavierAlphaSpace.ControleClavierAlpha.ControlClavierEventArgs e)
        {
            if (_active_control is TextBox)
            {
                TextBox text = ((TextBox)_active_control);
                // The keyboard event carries the whole text and selection, so the box is
                // overwritten, not appended to.
                text.Text = e.Text;
                text.SelectionStart = e.SelStart;
                text.SelectionLength = e.SelEnd;
                text.Focus();
            }
        }

        private void ctlClavier_BoutonKey_Move(object sender, ControleClavierAlphaSpace.ControleClavierAlpha.ControlClavierEventArgs e)
        {
            btnValidDepense_Click(sender, new EventArgs());
        }

        private void txtMontantDep_Enter(object sender, EventArgs e)
        {
            _active_control = (Control)sender;
            // The keyboard starts from the box's current text, so its edits build on what is
            // already typed.
            if (sender is TextBox)
                ctlClavier.Value = ((TextBox)sender).Text;
        }

        private void btQuit_Click(object sender, EventArgs e)
        {
            // Tag is cleared so the caller finds no amount, and btQuit's Cancel DialogResult marks
            // the close as cancelled.
            this.Tag = null;
            this.Close();
        }

    }
}
