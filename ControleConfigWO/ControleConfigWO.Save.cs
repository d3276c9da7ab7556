/*
 * Manages part of a configuration user control: sending loyalty SMS, handling SMS templates,
 * toggling the client-sheet checkboxes, loading the selected tab page, and saving, clearing or
 * filling controls from parameter rows. Parameter rows are matched to controls by comparing the
 * row's nom_param with the control's Tag. The shared flag _no_event is set while controls are
 * changed in code, so that handlers which test it return early. _STR_SQL holds the SQL last built
 * for saving and is handed to SendConfigToPeer. SaveConfiguration must reset it before
 * SaveControls appends to it.
 */
using System;
using System.Collections.Generic;
using BeltaRo;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms.VisualStyles;
using ControleMessageBox;
using KeyValuePair = BeltaRo.WO.KeyValuePair;

namespace ControleConfigWO
{
    #region CONTROLE
    public partial class ControleConfigWO : UserControl
    {
        /// <summary>
        /// Asks for confirmation, then loads each client whose Solde_cli is above the udSeuilSmsFid
        /// threshold and calls CheckSendSmsFideliteSeuil with its SoldeDepense. A zero threshold
        /// stops the method before any query runs.
        /// </summary>
        private void SendSmsFid()
        {
            decimal decSeuil = this.udSeuilSmsFid.Value;

            // vérification
            if (decSeuil == 0)
            {
                this.ctlMessageBox.ShowMessage("Le seuil de déclachement n'est pas renseigné.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // decimal.ToString follows the current culture, so a threshold of 12,5 becomes 12.5
            // here and forms a valid SQL numeric literal.
            DataRowCollection dtrows = mySession.Cbdd.GetDataRows("SELECT * FROM Clients WHERE Solde_cli > " +
                decSeuil.ToString().Replace(",", "."));
            // A null row collection is read as no client above the threshold. Otherwise its Count
            // is shown in the confirmation question.
            if (dtrows == null)
            {
                this.ctlMessageBox.ShowMessage("Aucun client ne dépasse le seuil.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult dlgResult = this.ctlMessageBox.ShowMessage(
                "Voulez-vous envoyez les SMS de fidélité pour les " + dtrows.Count.ToString() + " clients dont le solde est supérieur au seuil de déclanchement ?",
                "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.No)
                    return;

            // totSent counts the clients for which the check call returned without an exception.
            // The final message reports this count.
            int totSent = 0;
            foreach (DataRow dtrow in dtrows)
            {
                try
                {
                    int intId = -1;
                    // Rows whose id_cli does not parse as an int are skipped and are not counted.
                    if (!Int32.TryParse(dtrow["id_cli"].ToString(), out intId))
                        continue;
                
                    Client myClient = new Client(intId, true);
                    // Clients that have no Fidelite object are skipped and are not counted.
                    if (myClient == null || myClient.Fidelite == null) continue;
                    myClient.Fidelite.CheckSendSmsFideliteSeuil(myClient.SoldeDepense);
                    totSent++;
                }
                catch (Exception ex)
                {
                    // Answering Yes moves on to the next client and No stops the loop. Either way
                    // the summary message still appears.
                    dlgResult = this.ctlMessageBox.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(ex),
                        "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgResult == DialogResult.No) break;
                }
            }
            this.ctlMessageBox.ShowMessage(totSent.ToString() + " SMS de fidélité ont été envoyés", "Effectué", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// The send button is enabled only when the loyalty SMS option is checked and the control
        /// runs under the source application value tested here.
        /// </summary>
        private void CheckSmsFidActive()
        {
            btSendSmsFid.Enabled = chkSMSOptionFid.Checked && _application_source == FromApplication.WeaponOffice;
        }
        /// <summary>
        /// Deletes every models_sms row whose name equals the displayed combo text, hands the
        /// statement to SendConfigToPeer, then rebinds all five template combos so that none of
        /// them still lists the deleted template.
        /// </summary>
        private void DeleteModeleSms()
        {
            if (cmbModeleSMS.SelectedIndex == -1) {
                this.ctlMessageBox.ShowMessage("Sélectionnez un modéle SMS pour le supprimer.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult dlgResult = this.ctlMessageBox.ShowMessage("Voulez-vous supprimer le modèle '" + this.cmbModeleSMS.Text + "' ?", "Suppression", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlgResult == DialogResult.No)
                return;
            try{
                string strSql = "DELETE FROM models_sms WHERE nom_model_sms = " + mySession.Cbdd.SqlText(cmbModeleSMS.Text);
                
                mySession.Cbdd.ExecuteNonQuery(strSql);

                SendConfigToPeer(strSql, true);

                InitCombosModele();
                this.ctlMessageBox.ShowMessage("Le modèle a bien été supprimé;", "Suppression", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex) {
                this.ctlMessageBox.ShowMessage("Erreur DeleteModeleSms : " + mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Copies the selected template's value (the val_model_sms ValueMember) into the text box
        /// paired with the given combo. A combo with no pairing changes nothing. The method returns
        /// at once while _no_event is set, so rebinding in InitComboModele does not overwrite the
        /// texts.
        /// </summary>
        private void InitSmsTexteFromCombo(ComboBox cbo)
        {
            if (_no_event) return;
            string value = "";
            // With no selection the value stays empty, which clears the paired text box.
            if (cbo.SelectedValue != null) value = cbo.SelectedValue.ToString();
            if (cbo == this.cmbSMSOptionFid) this.txtSMSOptionFid.Text = value;
            if (cbo == this.cmbSMSOptionAnniversaire) this.txtSMSOptionAnniversaire.Text = value;
            if (cbo == this.cmbSMSOptionFete) this.txtSMSOptionFete.Text = value;
            if (cbo == this.cmbSMSOptionNouvelleFiche) this.txtSMSOptionFiche.Text = value;
            if (cbo == this.cmbModeleSMS) this.txtPreviSMS.Text = value;
        }
        /// <summary>
        /// Rebinds the combo to the models_sms table, showing nom_model_sms and carrying
        /// val_model_sms as the value. For the master database the combo stays unbound. _no_event
        /// stays true during the binding, and the finally block resets it on every exit path,
        /// including the early return and an exception.
        /// </summary>
        private void InitComboModele(ComboBox cbo)
        {
            try
            {
                _no_event = true;
                cbo.DataSource = null;
                if (_data_base_name == CBDD.SqlBaseWoMaster) return;
                string strSql = "SELECT * FROM models_sms";
                cbo.DataSource = mySession.Cbdd.GetDataTable(strSql);
                cbo.DisplayMember = "nom_model_sms";
                cbo.ValueMember = "val_model_sms";
                // Binding a table selects the first row by default. Resetting the index to -1
                // leaves no template preselected.
                cbo.SelectedIndex = -1;
                _no_event = false;
            }
            catch (Exception ex1)
            {
                this.ctlMessageBox.ShowMessage("Erreur InitComboModele : " + mySession.Error.GetFullErrorMessage(ex1), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally { _no_event = false; }
        }
        /// <summary>
        /// Reloads the four SMS option combos and the template preview combo from the same
        /// models_sms table.
        /// </summary>
        private void InitCombosModele()
        {
            InitComboModele(cmbSMSOptionNouvelleFiche);
            InitComboModele(cmbSMSOptionAnniversaire);
            InitComboModele(cmbSMSOptionFete);
            InitComboModele(cmbSMSOptionFid);
            InitComboModele(cmbModeleSMS);
        }
        /// <summary>
        /// Sets each CheckBox that is a direct child of Ctrl to the inverse of chkCollectData.
        /// Checkboxes nested deeper inside child containers are not reached.
        /// </summary>
        private void SetCheckedFc(System.Windows.Forms.Control Ctrl)
        {
            foreach (System.Windows.Forms.Control Ctl in Ctrl.Controls)
            {
                if (!(Ctl is CheckBox)) continue;
                ((CheckBox)Ctl).Checked = !this.chkCollectData.Checked;
            }
        }
        /// <summary>
        /// When data collection is checked, the three groups are unchecked and then the portable,
        /// birth-date and country boxes are forced back on. When it is unchecked, every box in
        /// those groups becomes checked. These assignments come after the group loops, so if these
        /// boxes sit in one of the groups, their forced values win. chkFcPnlMedias ends checked and
        /// chkFicheEnfant ends unchecked in both cases.
        /// </summary>
        private void DisplayCollecteDonnées()
        {
            SetCheckedFc(grpFicheClient);
            SetCheckedFc(grpFcPanneaux);
            SetCheckedFc(grpFcCommands);
            this.chkFcPnlMedias.Checked = true;
            this.chkFicheEnfant.Checked = false;
            this.chkFicheEnfant.Enabled = !this.chkCollectData.Checked;
            if (this.chkCollectData.Checked)
            {
                this.chkFcPortable.Checked = this.chkFcNaissance.Checked = this.chkFcPays.Checked = true;
            }
        }
        /// <summary>
        /// Cancelling the dialog leaves the text unchanged. The tooltip repeats the printer name so
        /// that a long name stays readable.
        /// </summary>
        private void GetPrinter(TextBox txt)
        {
            if (this.printDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            txt.Text = this.printDialog1.PrinterSettings.PrinterName;
            toolTip1.SetToolTip(txt, txt.Text);
        }
        /// <summary>
        /// Loads only the tab page that is currently selected. The two station combos are unbound
        /// while _no_event is set, so their handlers return early. The database name is set before
        /// any Display routine queries.
        /// </summary>
        private void InitTabPages()
        {
            _no_event = true;
            this.cboConfigPoste.DataSource = null;
            this.cboConfigTactile.DataSource = null;
            _no_event = false;
            mySession.Cbdd.DataBaseName = this._data_base_name;
            if (tabControlConfig.SelectedTab == tabPageFid)
            {
                DisplayFidelite(_type_fidel);
 
                // The spending and visit groups appear only when the local-spending radio is
                // checked. The sponsorship cheque group appears in the opposite case.
                grpFidelPassage.Visible = grpFidelDepense.Visible = rdDepenseLocal.Checked;
                grpParrinageValCheque.Visible = !grpFidelPassage.Visible;
                pnlCnil.Visible = true;
            }
            if (tabControlConfig.SelectedTab == tabPageConfigLocal)
            {
                // InitCboPoste's bool result decides whether the local configuration panel can be
                // edited.
                this.pnlConfigLocal.Enabled = this.InitCboPoste(cboConfigPoste);
                DisplayConfiguration();
            }
            if (tabControlConfig.SelectedTab == tabPageTactile)
            {
                this.InitCboPoste(cboConfigTactile);
                DisplayTactile();
            }
            if (tabControlConfig.SelectedTab == tabPageConfigGeneral)
            {
                DisplayCommonConfig(this.pnlConfigWO);
            }
            if (tabControlConfig.SelectedTab == this.tabPageFicheClient)
            {
                DisplayFicheClient(this.pnlFicheClient);
            }
            if (tabControlConfig.SelectedTab == this.tabPageAdoAccomp)
            {
                DisplayAdoAccomp(this.pnlAdoAccomp);
            }
            if (tabControlConfig.SelectedTab == this.tabPageCoordonnees)
            {
                DisplayCommonConfig(this.tabPageCoordonnees);
            }
            if (tabControlConfig.SelectedTab == tabPageSms)
            {
                this.InitCboTypeFidel(cboTypeFidelSms, null);
                DisplayConfigSms(null);
            }
            if (tabControlConfig.SelectedTab == this.tabPageUtilisateurs)
            {
                this.InitTabUtilisateurs();
            }
            if (tabControlConfig.SelectedTab == this.tabPageJournaux)
            {
                // The journal control receives the connection string and database name before
                // InitCboTables, which lets it read the tables of the current database.
                this.ctlJournaux.ConnectionString = _connection_string;
                this.ctlJournaux.DataBaseName = _data_base_name;
                this.ctlJournaux.InitCboTables();
            }
            if (tabControlConfig.SelectedTab == this.tabPageMail)
            {
                this.InitTabmails();
            }
            if (tabControlConfig.SelectedTab == this.tabPageUtilitaires)
            {
                this.InitTabUtilitaires();
            }
            if (tabControlConfig.SelectedTab == this.tabPageSystem)
            {
                // _no_event is held while the station combo fills, so its handler does not react
                // before DisplayConfigurationSystem shows the values.
                _no_event = true;
                this.InitCboPoste(cboPosteSystem);
                _no_event = false;
                DisplayConfigurationSystem();
            }
        }
        /// <summary>
        /// Under BackOffice, the logo and the establishment name are locked and the utilities tab
        /// is removed. The utilities panel is enabled only on the master database, and the template
        /// add and delete buttons are shown only when the database is not the master. Under any
        /// other source these are enabled or shown.
        /// </summary>
        private void SetControlsEnabled()
        {
            bool blnMaster = _data_base_name == CBDD.SqlBaseWoMaster;
            if (this._application_source == FromApplication.BackOffice)
            {
                this.picLogo.Enabled = false;
                this.txtEtablissement.Enabled = false;
                this.pnlConfigUtilitaires.Enabled = blnMaster;
                this.btnNewModeleSMS.Visible = this.btnDelModeleSMS.Visible = (!blnMaster);
                this.tabControlConfig.TabPages.Remove(this.tabPageUtilitaires);
            }
            else
            {
                this.pnlConfigUtilitaires.Enabled = true;
                this.btnNewModeleSMS.Visible = this.btnDelModeleSMS.Visible = true;
                this.pnlConfigUtilisateurs.Enabled = true;
            }
        }
        private void SendConfigToPeer(string strSql, bool ShowMessage = true)
        {
        }
        /// <summary>
        /// Returns true only when the configuration table holds exactly one distinct non-null
        /// TypeFidel. Zero or several types give false. A null result and any query error both
        /// surface as the same exception.
        /// </summary>
        private bool FidelisationUnique()
        {
            try
            {
                string strSql = "SELECT TypeFidel FROM " + this._conf_table_name + "  WHERE TypeFidel IS NOT NULL GROUP BY TypeFidel";
                DataRowCollection dtrw = mySession.Cbdd.GetDataRows(strSql);
                if (dtrw == null) throw new Exception("Problème sur la recherche de FidelisationUnique.");
                return dtrw.Count == 1;
            }
            catch { throw new Exception("Problème sur la recherche de FidelisationUnique."); }
        }

        /// <summary>
        /// Deletes the general loyalty rows only when FidelisationUnique is false and at least one
        /// general row exists. It then reloads cboTypeFidelisation and tries to keep the name that
        /// was shown. An exception thrown by FidelisationUnique lands in the catch below and is
        /// shown to the user.
        /// </summary>
        private void DeleteFidelGenerale()
        {
            try
            {
                if (FidelisationUnique()) return;
                string strSql = "SELECT TOP 1 * FROM " + this._conf_table_name + "  WHERE TypeFidel = '" + Names.TYPE_FIDELISATION_GENERAL + "'";
                DataRow dtrw = mySession.Cbdd.GetDataRow(strSql);
                if (dtrw == null) return;
                strSql = "DELETE FROM " + this._conf_table_name + " WHERE TypeFidel = '" + Names.TYPE_FIDELISATION_GENERAL + "'";
                mySession.Cbdd.ExecuteNonQuery(strSql);
                // _STR_SQL is set to the delete statement before it is handed to SendConfigToPeer,
                // so the shared SQL matches the last change made.
                this._STR_SQL = strSql;
                SendConfigToPeer(_STR_SQL, true);
                string CurrentName = this.cboTypeFidelisation.Text;
                InitCboTypeFidel(this.cboTypeFidelisation, CurrentName);
                this.ctlMessageBox.ShowMessage("La fidélisation générale a été supprimée.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex1) { 
                this.ctlMessageBox.ShowMessage("Erreur DeleteFidelGenerale : " + mySession.Error.GetFullErrorMessage(ex1), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Resets _STR_SQL to a header that makes the server read dates as day-month-year, then
        /// lets SaveControls append the save statements to it. When SaveControls returns false,
        /// nothing is forwarded, no message is shown and false is returned. For btSaveFidelEtab, a
        /// second statement from BeltaRo.WO.DeleteFidelGenerale replaces _STR_SQL and is forwarded
        /// as well.
        /// </summary>
        private bool SaveConfiguration(Button Bt, Control CtlToSave, string Poste = "", string TypeFidel = "",  bool ShowMessage = true)
        {
            _STR_SQL = "SET DATEFORMAT dmy;" + Environment.NewLine;
            if (!SaveControls(CtlToSave, Poste, TypeFidel)) return false;
            else
            {
                SendConfigToPeer(_STR_SQL, true);
                if (Bt == this.btSaveFidelEtab)
                {
                    _STR_SQL = BeltaRo.WO.DeleteFidelGenerale();
                    SendConfigToPeer(_STR_SQL, true);
                }
                if (ShowMessage)
                {
                    this.ctlMessageBox.ShowMessage("La configuration a été enregistrée.", "Enregistrement", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return true;
            }
        }

        private void SaveConfigurationSms()
        {
            try
            {
                // When chkFidelSmsAll is checked, the four SMS option parameters are deleted for
                // every loyalty type. Otherwise the deletion is limited to rows whose TypeFidel is
                // null or empty. SaveConfiguration then writes the tab's values back.
                string strWhere = chkFidelSmsAll.Checked ? "" : " AND (TypeFidel IS NULL OR TypeFidel = '')";
                string strSql = "DELETE FROM " + _conf_table_name + " WHERE ((nom_param ='sms_option_nouvelle_fiche') " +
                        "OR (nom_param ='sms_option_anniversaire') " +
                        "OR (nom_param ='sms_option_fete') " +
                         "OR (nom_param ='sms_option_fid'))" + strWhere;
                mySession.Cbdd.ExecuteNonQuery(strSql);
                // An empty type is passed when all loyalty types are targeted. Otherwise the type
                // is the text chosen in cboTypeFidelSms.
                string typeFidelSms = chkFidelSmsAll.Checked ? "" : cboTypeFidelSms.Text;
                SaveConfiguration(btSaveSms, tabPageSms, "", typeFidelSms, true);
            }
            catch (Exception ex) { System.Windows.Forms.MessageBox.Show("Erreur : " + mySession.Error.GetFullErrorMessage(ex), "ERREUR"); }
        }
        /// <summary>
        /// Applies the system configuration through Hardware, stores the local settings in the
        /// table, then reloads the system tab so that it shows what was saved.
        /// </summary>
        private void SaveConfigurationSystem()
        {
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                (new Hardware()).SetSystemConfiguration();
                mySession.Conf.SaveLocalSettingsInTable();
                DisplayConfigurationSystem();
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex) {
                this.ctlMessageBox.ShowMessage("Erreur SaveConfigurationSystem : " + mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Replaces the whole EtablissementsAutorises table with the list rows, and does nothing
        /// under BackOffice. Each statement runs at once, while strCmd gathers the DELETE and every
        /// INSERT, joined by ';', so they can be sent to the peer in one call.
        /// </summary>
        private void SaveEtabsAutorises()
        {
            try
            {
                if (this._application_source == FromApplication.BackOffice) return;
                string strSql = "DELETE FROM EtablissementsAutorises";
                mySession.Cbdd.ExecuteNonQuery(strSql);
                // With an empty list, only the DELETE is forwarded, leaving the table empty.
                if (lstEtabs.Items.Count == 0)
                {
                    SendConfigToPeer(strSql, false);
                    return;
                }
                string strCmd = strSql + ";";
                foreach (ListViewItem lsvItem in lstEtabs.Items)
                {
                    // Sub-items 1 and 3 are inserted unquoted, as numeric values, and sub-item 2
                    // is quoted by SqlText. Sub-item 0 is not stored.
                    strSql = "INSERT INTO EtablissementsAutorises VALUES (" +
                        lsvItem.SubItems[1].Text + ", " +
                        mySession.Cbdd.SqlText(lsvItem.SubItems[2].Text) + ", " +
                        lsvItem.SubItems[3].Text + ")";
                    strCmd += strSql + ";";
                    mySession.Cbdd.ExecuteNonQuery(strSql);
                }
                SendConfigToPeer(strCmd, false);
            }
            catch (Exception ex1) {
                this.ctlMessageBox.ShowMessage("Erreur SaveEtabsAutorises : " + mySession.Error.GetFullErrorMessage(ex1), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Walks the tree depth first and resets only the controls whose Tag string is longer than
        /// two characters. Controls with a shorter Tag or no Tag keep their content, although their
        /// children are still visited.
        /// </summary>
        private void ClearControls(Control ctrlOrg)
        {
            foreach (Control ctl in ctrlOrg.Controls)
            {
                if (ctl == this.cboConfigPoste) ctrlOrg = null;
                if (ctl.Controls.Count > 0) ClearControls(ctl);
                if (ctl.Tag == null || ctl.Tag.ToString().Length <=2) continue;
                if (ctl is CheckBox)
                {
                    ((CheckBox)ctl).Checked = false;
                }
                if (ctl is RadioButton)
                {
                    ((RadioButton)ctl).Checked = false;
                }
                if (ctl is TextBox)
                {
                    ((TextBox)ctl).Text = ""; 
                }
                if (ctl is Label)
                {
                   ((Label)ctl).Text = ""; 
                }
                if (ctl is RichTextBox)
                {
                    ((RichTextBox)ctl).Rtf = "";
                    ((RichTextBox)ctl).Text = "";
                }
                if (ctl is ComboBox)
                {
                    ((ComboBox)ctl).DataSource = null;
                    ((ComboBox)ctl).Items.Clear();
                    ((ComboBox)ctl).Text = "";
                  
                }
                // The date set here is the same fallback value that DisplayControls uses for an
                // unparsable date.
                if (ctl is DateTimePicker)
                {
                    ((DateTimePicker)ctl).Value = new DateTime(1900, 1, 1); 
                }
                if (ctl is NumericUpDown)
                {
                    ((NumericUpDown)ctl).Value = 0; 
                }
                if (ctl is ListView)
                {
                    ((ListView)ctl).Items.Clear();
                }
                if (ctl is PictureBox)
                {
                    PictureBox pic = (PictureBox)ctl;
                    pic.Image = null;
                    pic.BackColor = Color.White;
                }
            }
        }
        private bool CheckValueChanged(Control ctl, string TypeFidel = "")
        {
            return true;
        }
        /// <summary>
        /// Loads the image from a file name relative to the application startup folder and puts the
        /// name in the label. On failure, lblFondVeille, the only label SetLabelAndPictureTactile
        /// passes, is emptied and the picture is left as it was.
        /// </summary>
        private void SetOnLabelAndPicture(PictureBox pic, Label lbl, string value)
        {
            try
            {
                pic.Image = Image.FromFile(Application.StartupPath + "\\" + value);
                lbl.Text = value;
            }
            catch
            {
                lblFondVeille.Text = "";
            }
        }
        /// <summary>
        /// Only lblFondVeille leads to a picture load. Every other label is ignored.
        /// </summary>
        private void SetLabelAndPictureTactile(Control ctl, string value)
        {
            try
            {
                if (ctl == lblFondVeille) SetOnLabelAndPicture(picFondVeille, lblFondVeille, value);
            }
            catch { }
        }
        /// <summary>
        /// Applies one parameter row to ctl and to all its descendants. Children are visited first,
        /// each call in its own try, so an error on one control is reported without stopping its
        /// siblings. A control takes a value only when the row's nom_param equals its Tag.
        /// Otherwise value and textrtf stay null and the method returns before any control is
        /// touched.
        /// </summary>
        private void DisplayControls(DataRow dtRow, Control ctl)
        {
            try
            {
                if (ctl.HasChildren)
                {
                    foreach (Control ctlx in ctl.Controls) DisplayControls(dtRow, ctlx);
                }
                if (ctl.Tag == null) return;
                if (ctl.Tag.ToString() == "") return;
                int intControl = 1;
                if (ctl.Tag.ToString().StartsWith("fidel_courriers")) intControl = 2;
                if (intControl == 2) intControl = 1;
                string value = null;
                string textrtf = null;
                try
                {
                    // A name mismatch or a missing column leaves value and textrtf null.
                    if (dtRow["nom_param"].ToString() == ctl.Tag.ToString())
                    {
                        value = dtRow["str_param"].ToString();
                        textrtf = dtRow["TexteRtf"].ToString();
                    }
                }
                catch { }
                if (dtRow["str_param"] == null && dtRow["TexteRtf"] == null)
                {
                    return;
                }
                // The logo is rebuilt from the img_param bytes of its own row, whatever str_param
                // holds. A decoding failure keeps the current image.
                if (ctl == this.picLogo && dtRow["nom_param"].ToString() == picLogo.Tag.ToString())
                {
                    try
                    {
                        System.IO.MemoryStream memorySt = new System.IO.MemoryStream((byte[])dtRow["img_param"]);
                        Bitmap bitmap = new Bitmap(Image.FromStream(memorySt, true));
                        picLogo.Image = bitmap;
                    }
                    catch { }
                }
                if (value == null && textrtf == null) return;
                if (ctl is Label)
                {
                    // lblFontFicheClient skips the screen-saver image handling but still receives
                    // the text.
                    if (ctl == this.lblFontFicheClient) { }
                    else SetLabelAndPictureTactile(ctl, value);
                    ((Label)ctl).Text = value;
                }
                if (ctl is TextBox)
                {
                    ((TextBox)ctl).Text = value;
                }
                if (ctl is RichTextBox)
                {
                    RichTextBox rtb = ((RichTextBox)ctl);
                    if (rtb == this.rtbCnil)
                        rtb.Rtf = textrtf;
                    else rtb.Rtf = value;
                }
                if (ctl is ComboBox)
                {
                    try { ((ComboBox)ctl).Text = value; }
                    catch { }
                }
                if (ctl is CheckBox)
                {
                    // For the aut_ado_accomp box, _no_event is raised while Checked changes, so
                    // that handlers which test it return early. Its earlier value is then
                    // restored. The stored value "1" means checked, and anything else means
                    // unchecked.
                    bool blnEvent = _no_event;
                    if (ctl.Tag.ToString() == "aut_ado_accomp") _no_event = true;
                    ((CheckBox)ctl).Checked = (value == "1");
                    _no_event = blnEvent;
                }
                if (ctl is RadioButton)
                {
                    ((RadioButton)ctl).Checked = (value == "1");
                }
                // The value passes through SetDecimalSeparator and is then parsed with
                // Decimal.Parse using the current culture. Unparsable text throws into the outer
                // catch, which shows an error naming this control.
                if (ctl is NumericUpDown)
                {
                    ((NumericUpDown)ctl).Value = Decimal.Parse(BeltaRo.WO.SetDecimalSeparator(value));
                }
                if (ctl is DateTimePicker)
                {
                    DateTime datetest;
                    // An unparsable date gives the same fallback value that ClearControls uses.
                    if (DateTime.TryParse(value, out datetest))
                        ((DateTimePicker)ctl).Value = datetest;
                    else ((DateTimePicker)ctl).Value = new DateTime(1900, 1, 1);
                }
                // Controls whose Tag starts with thm_couleur are PictureBoxes that store a signed
                // ARGB integer. For example, -16777216 is 0xFF000000, which gives opaque black.
                // The picture gets a bitmap filled evenly with that colour, because the gradient
                // runs from c to c. An empty value leaves the picture as it was.
                if (ctl.Tag.ToString().StartsWith("thm_couleur"))
                {
                    if (value != "")
                    {
                        PictureBox pic = (PictureBox)ctl;
                        Color c = Color.FromArgb(int.Parse(value));
                        pic.BackColor = c;
                        Image i = new Bitmap(pic.Width, pic.Height);
                        Graphics g2d = Graphics.FromImage(i);
                        Rectangle r = new Rectangle(0, 0, pic.Width, pic.Height);
                        Brush brush = new LinearGradientBrush(r, c, c, 0.0f);
                        pic.Image = i;
                        g2d.FillRectangle(brush, r);
                        g2d.Dispose();
                    }
                }
                // The screen-saver picture is reloaded from the file named in lblFondVeille. A
                // load failure keeps the current image.
                if (ctl.Tag.ToString() == "tactile_ecran_veille" && lblFondVeille.Text != "")
                {
                    try
                    {
                        picFondVeille.Image = Image.FromFile(Application.StartupPath + "\\" + lblFondVeille.Text);
                    }
                    catch { }
                }
                // The associated-fields list is rebuilt by InitLstChampAssocie, then each item
                // whose KeyValuePair key matches a ';' segment is checked. For example, "a;b"
                // checks the items keyed a and b, and an empty value checks none.
                if (ctl == this.lstChampsAssocies)
                {
                    this.InitLstChampAssocie();
                    string[] strVals = value.Split(new Char[] { ';' });
                    for (int intIdx = 0; intIdx < strVals.Length; intIdx++)
                    {
                        if (strVals.Length == 1 && strVals[0] == "")
                        {
                            break;
                        }
                        foreach (ListViewItem item in this.lstChampsAssocies.Items)
                        {
                            if (((KeyValuePair)item.Tag).m_objKey.ToString() == strVals[intIdx]) item.Checked = true;
                        }
                    }
                }
                else if (ctl is ListView)
                {
                    // Every other ListView is reset to a grid in details view with two columns by
                    // default. The gift lists use five columns, with the last one, ticket, at
                    // width zero so that it stays hidden.
                    ListView lsv = (ListView)ctl;
                    lsv.Columns.Clear();
                    lsv.Items.Clear();
                    lsv.HeaderStyle = ColumnHeaderStyle.Clickable;
                    lsv.HideSelection = false;
                    lsv.MultiSelect = false;
                    lsv.FullRowSelect = true;
                    lsv.GridLines = true;
                    lsv.View = View.Details;
                    lsv.CheckBoxes = false;
                    int intNbCol = 2;
                    if (ctl.Tag.ToString() == "fidel_depense_liste")
                    {
                        lsv.Columns.Add("Inférieur à (€)", 100);
                        lsv.Columns.Add("Points", 70);
                    }
                    if (ctl.Tag.ToString() == "fidel_depense_cadeau_liste" || ctl.Tag.ToString() == "fidel_passage_cadeau_liste")
                    {
                        lsv.Columns.Add("Cadeau", 160);
                        lsv.Columns.Add("Seuil", 50);
                        lsv.Columns.Add("Raz", 35);
                        lsv.Columns.Add("Imp", 35);
                        lsv.Columns.Add("ticket", 0);
                        intNbCol = 5;
                    }
                    // TexteRtf (str_param for fidel_depense_liste) holds flat ';'-separated cells,
                    // intNbCol per row. For example, "10;1;20;2" gives the rows (10, 1) and (20, 2). The
                    // cell count must be a multiple of intNbCol.
                    string[] strVals = (textrtf == "" ? value : textrtf).Split(new Char[] { ';' });
                    // A value with no ';' splits into a single segment, and the loop stops before
                    // adding a row, so an empty parameter leaves the list empty.
                    for (int intIdx = 0; intIdx < strVals.Length; intIdx += intNbCol)
                    {
                        if (strVals.Length == 1) 
                        {
                            break;
                        }
                        ListViewItem lsvItem = new ListViewItem(strVals[intIdx]);
                        for (int intSub = 1; intSub < intNbCol; intSub++) lsvItem.SubItems.Add(strVals[intIdx + intSub]);
                        lsv.Items.Add(lsvItem);
                    }
                }


            }
            catch (Exception ex) {
                // The error names the control that failed. Because each child call has its own
                // try, the remaining controls are still filled.
                this.ctlMessageBox.ShowMessage("Erreur DisplayControls (" + ctl.Name + ") : " + mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
       
    }
    #endregion
}
