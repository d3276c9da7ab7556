/*
 * Saves the settings shown on a configuration user control and wires up its buttons, timer and
 * properties. SaveControls walks a control tree recursively and writes each tagged control's value
 * as a row of the table named by _conf_table_name. Each row is keyed by the Tag text, a poste and
 * a loyalty type. The public properties store the connection string, database name, table names
 * and application source, and two of them re-run SetControlsEnabled when set. A timer polls the
 * selected tab and enables that tab's save button when CheckValueChanged reports a change; most
 * save buttons then route to SaveConfiguration. Adding or deleting loyalty list rows can also add
 * or drop a bit column in the client table, collects the SQL in _STR_SQL and hands it to
 * SendConfigToPeer before saving the loyalty tab.
 */
using System;
using System.Drawing;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using ControleAskIp;
using KeyValuePair = BeltaRo.WO.KeyValuePair;
using TypeTicket = BeltaRo.Fidelite.TypeTicket;

namespace ControleConfigWO
{
    public partial class ControleConfigWO : UserControl
    {
        /// <summary>
        /// Recursively writes each tagged control under ctrlOrg to the configuration table and
        /// returns false on the first failure, which then makes every enclosing call return false
        /// too. Only a control whose Tag text is longer than two characters is saved, and that text
        /// is the parameter name. Poste chooses which poste row is replaced for plain values.
        /// TypeFidel scopes rows to a loyalty type, and an empty TypeFidel means rows whose
        /// TypeFidel is NULL or empty.
        /// </summary>
        private bool SaveControls(Control ctrlOrg, string Poste = "", string TypeFidel = "")
        {
            try
            {
                //  Y a t'il des groupBox dans groupBox
                string strFiltreFidel;
                // Built once per call and appended to the DELETE statements, so a save for one
                // loyalty type replaces only that type's rows; an empty type matches both NULL and
                // '' so rows written either way are found.
                if (TypeFidel != "") strFiltreFidel = " AND TypeFidel = " + BeltaRo.mySession.Cbdd.SqlText(TypeFidel);
                else strFiltreFidel = " AND (TypeFidel IS NULL OR TypeFidel = '')";
                foreach (Control c in ctrlOrg.Controls)
                {
                    // Children are saved before the container itself; a container whose own Tag is
                    // long enough is still checked below, but plain containers fall to the final
                    // else and are skipped.
                    if (c.Controls.Count > 0) if (!SaveControls(c, Poste, TypeFidel)) return false;
                    // A missing Tag or a Tag of two characters or fewer marks a control that is
                    // not stored.
                    if (c.Tag == null || !(c.Tag.ToString().Length > 2)) continue;
                    //  Sinon on stocke les valeurs en string en virgules décimales avec le point.
                    String paramValue = "";
                    String paramName = c.Tag.ToString();
                    // Check and radio states are stored as "1" or "0".
                    if (c is CheckBox) paramValue = ((CheckBox)c).Checked ? "1" : "0";
                    else if (c is RadioButton) paramValue = ((RadioButton)c).Checked ? "1" : "0";
                    else if (c is TextBox) paramValue = ((TextBox)c).Text;
                    else if (c is RichTextBox) paramValue = ((RichTextBox)c).Rtf;
                    else if (c is Label) paramValue = ((Label)c).Text;
                    else if (c is ComboBox)
                    {
                        ComboBox cbo = (ComboBox)c;
                        // These three combos store their visible text; every other combo stores
                        // the Key of its selected KeyValuePair<string, string> item, or an empty
                        // string when nothing is selected. An item of another type makes the cast
                        // throw, and the catch below turns that into a false return.
                        if (cbo == cboTypeFidelConfig || cbo == cboImprimantePort || c == cboFenetreSaisieCnil)
                        {
                            paramValue = cbo.Text;
                        }
                        else
                        {
                            if (((ComboBox)c).SelectedIndex >= 0)
                                paramValue = ((KeyValuePair<string, string>)((ComboBox)c).Items[((ComboBox)c).SelectedIndex]).Key;
                        }
                    }
                    else if (c is DateTimePicker) paramValue = ((DateTimePicker)c).Value.ToShortDateString();
                    else if (c is NumericUpDown)
                    {
                        // The decimal point is forced to a comma before SetDecimalSeparator runs;
                        // for example 12.5 becomes "12,5" first.
                        paramValue = ((NumericUpDown)c).Value.ToString().Replace(".", ",");
                        paramValue = BeltaRo.WO.SetDecimalSeparator(paramValue);
                    }
                    else if (c == lstChampsAssocies)
                    {
                        // Checked rows of lstChampsAssocies are joined by semicolons using their
                        // KeyValuePair keys, so keys A and C checked give "A;C" once the trailing
                        // separator is cut. This list is matched before the generic ListView
                        // branch.
                        foreach (ListViewItem item in lstChampsAssocies.Items)
                        {
                            if (!item.Checked) continue;
                            paramValue += ((KeyValuePair)item.Tag).m_objKey.ToString() + ";";
                        }
                        if (paramValue.Length > 0) paramValue = paramValue.Substring(0, paramValue.Length - 1);
                    }
                    else if (c is ListView)
                    {
                        //  Les paliers (montant;points;...) vont dans str_param, où OneFidelite les lit
                        if (paramName == "fidel_depense_liste")
                        {
                            // Each tier row contributes its first two columns, so rows (100, 5)
                            // and (200, 12) give "100;5;200;12". This branch has no continue, so
                            // the tier list is written through the common path below.
                            foreach (ListViewItem item in ((ListView)c).Items) paramValue += item.Text + ";" + item.SubItems[1].Text + ";";
                            if (paramValue.Length > 0) paramValue = paramValue.Substring(0, paramValue.Length - 1);
                        }
                        //  Lecture / écriture dans la table des Cadeaux seulement
                        if (paramName == "fidel_passage_cadeau_liste" || paramName == "fidel_depense_cadeau_liste")
                        {
                            // Every column of every row is flattened into one semicolon list with
                            // no row marker. A row built by the add handler has five columns, so a
                            // gift "Cafe" with threshold 10, no reset and printing on gives
                            // "Cafe;10;0;1;" followed by its ticket text.
                            ListView myList = (ListView)c;
                            foreach (ListViewItem item in myList.Items)
                            {
                                for (int i = 0; i < item.SubItems.Count; i++)
                                {
                                    ListViewItem.ListViewSubItem subItem = item.SubItems[i];
                                    paramValue += subItem.Text + ";";
                                }
                            }
                            // An empty list still runs the delete but inserts no row, so emptying
                            // the list on screen removes the previously stored list from the table.
                            if (paramValue.Length > 0) paramValue = paramValue.Substring(0, paramValue.Length - 1);
                            // Supprime dans la base
                            SqlCommand myCommand = new SqlCommand();
                            myCommand.CommandText = "";

                            // DELETE and INSERT run as one command. The list goes into TexteRtf
                            // with str_param NULL, and no Poste is written. The loyalty type is
                            // bound as a parameter, so an empty TypeFidel is stored as an empty
                            // string rather than NULL, and the DELETE filter still matches it.
                            myCommand.CommandText = "DELETE FROM [" + _conf_table_name + "] WHERE nom_param LIKE " + BeltaRo.mySession.Cbdd.SqlText(paramName) + strFiltreFidel + ";" + Environment.NewLine
                                                + (paramValue != "" ? "INSERT INTO [" + _conf_table_name + "] (nom_param, str_param, TypeFidel, TexteRtf) VALUES (@nom, @str, @TypeFidel, @texte);" : "");
                            myCommand.Parameters.Add(new SqlParameter("@nom", paramName));
                            myCommand.Parameters.Add(new SqlParameter("@str", DBNull.Value));
                            myCommand.Parameters.Add(new SqlParameter("@texte", paramValue));
                            myCommand.Parameters.Add(new SqlParameter("@TypeFidel", TypeFidel));
                            BeltaRo.mySession.Cbdd.ExecuteCommand(myCommand);
                            // The gift list row is already written, so the common save below is
                            // skipped.
                            continue;
                        }
                    }
                    else if (c is PictureBox)
                    {
                        // The command text starts empty so that it is executed only when one of
                        // the two tag cases below fills it.
                        SqlCommand myCommand = new SqlCommand();
                        myCommand.CommandText = "";

                        //  Spécifiquement les images de logo
                        if (paramName == "thm_logo")
                        {
                            // The logo is skipped when there is no image or the source is
                            // BackOffice. Otherwise it is PNG-encoded and stored as bytes in
                            // img_param under Poste 'ALL', replacing every thm_logo row whatever
                            // its poste or loyalty type.
                            if (picLogo.Image == null || _application_source == FromApplication.BackOffice) continue;
                            // Sauve le logo dans la base si Code Caisse
                            MemoryStream ms = new MemoryStream();
                            picLogo.Image.Save(ms, ImageFormat.Png);
                            byte[] imageContent = ms.ToArray();
                            myCommand.CommandText = "DELETE FROM [" + _conf_table_name + "] WHERE nom_param LIKE 'thm_logo';" + Environment.NewLine
                                                    + "INSERT INTO ["+ _conf_table_name  +"] (nom_param,str_param,img_param, Poste) VALUES(@nom,@str,@img, 'ALL');";
                            myCommand.Parameters.Add(new SqlParameter("@nom", paramName));
                            myCommand.Parameters.Add(new SqlParameter("@str", DBNull.Value));
                            myCommand.Parameters.Add(new SqlParameter("@img", imageContent));
                        }
                        if (paramName.StartsWith("thm_couleur"))
                        {
                            // A colour is stored as its signed ARGB integer in text, so opaque
                            // white gives "-1" and opaque red gives "-65536". Unlike the logo,
                            // this statement is also appended to _STR_SQL for the peer.
                            paramValue = ((PictureBox)c).BackColor.ToArgb().ToString();
                            myCommand.CommandText = "DELETE FROM [" + _conf_table_name + "] WHERE nom_param = " + BeltaRo.mySession.Cbdd.SqlText(paramName) + ";" + Environment.NewLine
                                                    + "INSERT INTO [" + _conf_table_name + "] (nom_param, str_param, Poste) VALUES (" + BeltaRo.mySession.Cbdd.SqlText(paramName) + ", "
                                                        + BeltaRo.mySession.Cbdd.SqlText(paramValue) + ", 'ALL')";
                            _STR_SQL += myCommand.CommandText + ";" + Environment.NewLine;
                        }
                        if (myCommand.CommandText != "") BeltaRo.mySession.Cbdd.ExecuteCommand(myCommand);
                        continue;

                    }
                    else continue;

                    //  Sinon, spécifique à la table configuration commune.
                    string altPoste = "ALL";
                    // The common path is reached by check boxes, radio buttons, text boxes, rich
                    // text boxes, labels, combos, date pickers, numeric boxes, lstChampsAssocies
                    // and the tier list. Any other ListView also arrives here, with an empty
                    // value. Rows default to the shared poste 'ALL'.
                    string strTexteRtf = "";

                    if (paramName.StartsWith("Serveur")) altPoste = "ALL";
                    //  spécial CNIL
                    if (c == rtbCnil)
                    {
                        // For the CNIL box the RTF goes to TexteRtf, and when that RTF is
                        // non-empty str_param is written as NULL instead of the plain text.
                        paramValue = rtbCnil.Text;
                        strTexteRtf = rtbCnil.Rtf;
                    }

                    // When a poste is given, the value is stored for that poste unless the
                    // control's direct parent is grpIPS or gpApparence. For example, a TextBox
                    // inside grpIPS saved with Poste "Caisse2" still writes Poste 'ALL'.
                    if (Poste != "")
                    {
                        if (c.Parent.Name != "grpIPS" && c.Parent.Name != "gpApparence")
                            altPoste = Poste;
                    }
                    // Each parameter is replaced by delete-then-insert on name, poste and loyalty
                    // scope, so repeated saves leave a single matching row. The statement is also
                    // appended to _STR_SQL so that SendConfigToPeer can replay it.
                    string strSQL = "DELETE FROM [" + _conf_table_name + "] WHERE nom_param = " + BeltaRo.mySession.Cbdd.SqlText(paramName) + " AND Poste = " + BeltaRo.mySession.Cbdd.SqlText(altPoste) + " " + strFiltreFidel + ";" + Environment.NewLine;
                    strSQL += "INSERT INTO [" + _conf_table_name + "] (nom_param, str_param, poste, TypeFidel, TexteRtf) VALUES (" + BeltaRo.mySession.Cbdd.SqlText(paramName) + ", " + (strTexteRtf == "" ? BeltaRo.mySession.Cbdd.SqlText(paramValue) : "NULL") + "," +
                        BeltaRo.mySession.Cbdd.SqlText(altPoste) + ", " + (TypeFidel == "" ? "NULL" : BeltaRo.mySession.Cbdd.SqlText(TypeFidel)) + "," + (strTexteRtf == "" ? "NULL" : BeltaRo.mySession.Cbdd.SqlText(strTexteRtf)) + ")";
                    BeltaRo.mySession.Cbdd.ExecuteNonQuery(strSQL);
                    _STR_SQL += strSQL + ";" + Environment.NewLine;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from a nested call, is shown and turned into false.
                // No transaction is opened here, so rows written before the failure stay written.
                ctlMessageBox.ShowMessage("Erreur SaveControls : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        // ------------------------------------------------------------------------
        // Lecture de tous les paramètres depuis la base de donnée
        // ------------------------------------------------------------------------
        public void DisplayConfig()
        {
            // The loyalty type comes from the common parameters and falls back to the general type
            // constant when it is empty.
            _type_fidel = BeltaRo.mySession.ParamsCommuns.GetValueFromParamCommun("type_fidelisation_associee", "");
            if (_type_fidel == "") _type_fidel = BeltaRo.Names.TYPE_FIDELISATION_GENERAL;

            cboConfigPoste.Visible = true;

            // The cursor is saved and restored in finally, so it is reset even on the early return
            // when the table query yields null.
            Cursor cursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            this.Refresh();

            try
            {
                // The table is only tested for null here, as a check that the configuration table
                // exists.
                DataTable t = BeltaRo.mySession.Cbdd.GetDataTable("SELECT * FROM [" + _conf_table_name + "]");
                if (t == null)
                {
                    ctlMessageBox.ShowMessage("Le fichier de configuration est absent pour cet établissement.",
                        "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Controls are cleared before the SMS template combos and tab pages are
                // initialised.
                ClearControls(tabControlConfig); // Effacer

                InitCombosModele();

                // Called with a null MouseEventArgs only to sync the two tier panels with their
                // radio buttons.
                radAvecPaliersDep_MouseUp(this, null);
                InitTabPages();
                // Change polling is switched on last, after loading.
                tmrValueChanged.Enabled = true;
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur DisplayConfigWO : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally { this.Cursor = cursor; }
        }

        // ------------------------------------------------------------------------
        //
        // Connection à la base de données
        //
        // ------------------------------------------------------------------------
        public void OpenConnection()
        {
            // Does nothing until DataBaseName is set. Otherwise it opens a new connection on the
            // stored string, switches to that database and gives the session's database helper the
            // same name. The connection kept in _conn is the one passed to the SMS template dialog
            // and closed by CloseConnection.
            if (_data_base_name == "") return;
            _conn = new SqlConnection(_connection_string);
            _conn.Open();
            _conn.ChangeDatabase(_data_base_name);
            BeltaRo.mySession.Cbdd.DataBaseName = _data_base_name;
        }


        /// <summary>
        /// Errors on close are swallowed, including the one raised when _conn was never opened.
        /// </summary>
        public void CloseConnection()
        {
            try
            {
                _conn.Close();
            }
            catch { }
        }

        public string ConfTableName
        {
            get
            {
                return _conf_table_name;
            }
            set
            {
                // A non-empty name also reloads _etablissement from the local setting
                // "Etablissement"; an empty name leaves it as it was.
                _conf_table_name = value;
                if (_conf_table_name == "") return;
                _etablissement = BeltaRo.mySession.Conf.LocalSettings.GetParameter("Etablissement", "");
            }
        }

        public string ClientsTableName
        {
            get { return _client_table_name; }
            set { _client_table_name = value; }
        }

        public string ConnectionString
        {
            get
            {
                return _connection_string;
            }
            set
            {
                _connection_string = value;
            }
        }

        public string DataBaseName
        {
            get
            {
                return _data_base_name;
            }
            set
            {
                // Each assignment re-runs SetControlsEnabled.
                _data_base_name = value;
                SetControlsEnabled();
            }
        }

        public bool TimerEnabled
        {
            get { return tmrValueChanged.Enabled; }
            set { tmrValueChanged.Enabled = value; }
        }

        public bool SaveConfigEnabled
        {
            get { return _save_config_enabled; }
            set
            {
                // Shows or hides four save buttons and starts or stops polling with the same flag;
                // the other tabs' save buttons are not affected.
                _save_config_enabled = value;
                btSaveFidelEtab.Visible = _save_config_enabled;
                btSaveSms.Visible = _save_config_enabled;
                btSaveCoordonnees.Visible = _save_config_enabled;
                btSaveConfigLocal.Visible = _save_config_enabled;
                tmrValueChanged.Enabled = value;
            }
        }

        public void Stop()
        {
            // Stops only the change polling.
            tmrValueChanged.Enabled = false;
        }

        public String IdEtablissement
        {
            get
            {
                return _id_etab;
            }
            set
            {
                _id_etab = value;
            }

        }

        public FromApplication ApplicationSource
        {
            get { return _application_source; }
            set
            {
                _application_source = value;
                SetControlsEnabled();
            }
        }
        //------------------------------------------------------
        //  EVENTS 
        //------------------------------------------------------
        private void radAvecPaliersDep_MouseUp(object sender, MouseEventArgs e)
        {
            panelSansPalier.Visible = radSansPaliersDep.Checked;
            panelAvecPalier.Visible = radAvecPaliersDep.Checked;
        }


        /// <summary>
        /// Polling pauses while the selected tab is compared and resumes afterwards. Only the
        /// selected tab's save button is updated, and the loyalty tab's check also receives the
        /// loyalty type text.
        /// </summary>
        private void tmrValueChanged_Tick(object sender, EventArgs e)
        {
            //  Est ce que la valeur a été modifiée dans les onglets
            tmrValueChanged.Enabled = false;
            if (tabControlConfig.SelectedTab == tabPageFid)
            {
                btSaveFidelEtab.Enabled = CheckValueChanged(tabPageFid, cboTypeFidelisation.Text);
            }
            if (tabControlConfig.SelectedTab == tabPageSms)
            {
                btSaveSms.Enabled = CheckValueChanged(tabPageSms);
            }
            if (tabControlConfig.SelectedTab == tabPageCoordonnees)
            {
                btSaveCoordonnees.Enabled = CheckValueChanged(tabPageCoordonnees);
            }
            if (tabControlConfig.SelectedTab == tabPageConfigGeneral)
            {
                btSaveConfigGeneral.Enabled = CheckValueChanged(tabPageConfigGeneral);
            }
            if (tabControlConfig.SelectedTab == tabPageAdoAccomp)
            {
                btSaveAdoAccomp.Enabled = CheckValueChanged(tabPageAdoAccomp);
            }
            if (tabControlConfig.SelectedTab == tabPageConfigLocal)
            {
                btSaveConfigLocal.Enabled = CheckValueChanged(tabPageConfigLocal);
            }
            if (tabControlConfig.SelectedTab == tabPageTactile)
            {
                btSaveTactile.Enabled = CheckValueChanged(tabPageTactile);
            }

            tmrValueChanged.Enabled = true;
        }

        #region fidélité articles

        private void chkFidelParPassage_CheckedChanged(object sender, EventArgs e)
        {
            // _no_event lets code change this box without toggling its group; the other two option
            // boxes below have no such guard.
            if (_no_event) return;
            gpFidelParPassage.Enabled = chkFidelParPassage.Checked;
        }
        private void chkFidelParDepense_CheckedChanged(object sender, EventArgs e)
        {
            gpFidelParDepense.Enabled = chkFidelParDepense.Checked;


        }

        private void chkOptionJour_CheckedChanged(object sender, EventArgs e)
        {
            gpOptionJour.Enabled = chkOptionJour.Checked;
        }

        private void btnDelListViewIem_Click(object sender, EventArgs e)
        {
            // The sender's name picks the list: btnDelKdo uses the spending gifts, btnDelPallier
            // the tiers and btnDelPassageCadeau the visit gifts. Any other name returns at once.
            Button thisButton = (Button)sender;
            ListView listView = null;
            switch (thisButton.Name)
            {
                case "btnDelKdo":
                    listView = lstDepenseFid;
                    break;
                case "btnDelPallier":
                    listView = lstPalier;
                    break;
                case "btnDelPassageCadeau":
                    listView = lstPassageFid;
                    break;
            }
            if (listView == null) return;
            // Reset so that only this deletion's SQL is sent to the peer.
            _STR_SQL = "";
            if (listView.SelectedItems.Count > 0)
            {
                // The client column name is derived from the loyalty type and the first column of
                // the selected row. It is dropped only if it exists, which applies to tier rows as
                // well.
                string strColumnName = BeltaRo.WO.GetColumnFidelCliName(cboTypeFidelisation.Text, listView.SelectedItems[0].Text);
                if (BeltaRo.mySession.Cbdd.GetColumnDefinition(_client_table_name, strColumnName) != null)
                {
                    // Supprime la colonne de la table Client
                    string strSQL = "ALTER TABLE [" + _client_table_name + "] DROP COLUMN [" + strColumnName.Replace("]", "]]") + "]";
                    _STR_SQL += strSQL + Environment.NewLine;
                    BeltaRo.mySession.Cbdd.ExecuteNonQuery(strSQL);
                }
                listView.Items.Remove(listView.SelectedItems[0]);
                SendConfigToPeer(_STR_SQL);
                // The whole loyalty tab is saved right away, so the removed row is persisted
                // without pressing save. The button is then disabled even when nothing was
                // selected.
                SaveConfiguration(btSaveFidelEtab, tabPageFid, "", cboTypeFidelisation.Text, true);
            }
            thisButton.Enabled = false;
        }

        private void btnAddListViewIem_Click(object sender, EventArgs e)
        {
            // Builds a new row from the input fields chosen by the sender's name and resets those
            // fields; the print box goes back to checked.
            Button thisButton = (Button)sender;
            string v1 = "", v2 = "", v3 = "", v4 = "", v5 = "";
            ListView listView = null;
            switch (thisButton.Name)
            {
                case "btnAjouterPalier":
                    v1 = numDepenseA.Value.ToString();
                    v2 = numDepensePoints.Value.ToString();
                    listView = lstPalier;
                    numDepenseA.Value = Decimal.Zero;
                    numDepensePoints.Value = Decimal.Zero;
                    break;
                case "btnAjouterCadeauDepense":
                    v1 = txtDepenseCadeau.Text;
                    v2 = numDepenseSeuil.Value.ToString();
                    v3 = chkDepenseLocalRaz.Checked ? "1" : "0";
                    v4 = chkDepensePrint.Checked ? "1" : "0";
                    v5 = _TICKET_INIT;
                    listView = lstDepenseFid;
                    txtDepenseCadeau.Text = "";
                    numDepenseSeuil.Value = Decimal.Zero;
                    chkDepenseLocalRaz.Checked = false;
                    chkDepensePrint.Checked = true;
                    break;
                case "btnAjouterCadeauPassage":
                    v1 = txtPassageCadeau.Text;
                    v2 = numPassageSeuil.Value.ToString();
                    v3 = chkPassageLocalRaz.Checked ? "1" : "0";
                    v4 = chkPassagePrint.Checked ? "1" : "0";
                    v5 = _TICKET_INIT;
                    listView = lstPassageFid;
                    txtPassageCadeau.Text = "";
                    numPassageSeuil.Value = Decimal.Zero;
                    chkPassageLocalRaz.Checked = false;
                    chkPassagePrint.Checked = true;
                    break;
            }
            if (listView == null) return;
            ListViewItem item = new ListViewItem(v1);
            item.SubItems.Add(v2);
            // Tier rows leave v3 to v5 empty and so get only two columns; gift rows get five, the
            // last being the ticket text built from _TICKET_INIT.
            if (v3 != "") item.SubItems.Add(v3);
            if (v4 != "") item.SubItems.Add(v4);
            // Only gift rows touch the client table. A bit column named after the loyalty type and
            // gift name is added when it is missing.
            if (v5 != "")
            {
                _STR_SQL = "";
                item.SubItems.Add(GetTicketsText(listView == lstPassageFid ? TypeTicket.Passage : TypeTicket.Depense, v5));
                //  Ajoute un champ dans la table client
                // Nom de la nouveau champ dans la table client
                string strColumnName = BeltaRo.WO.GetColumnFidelCliName(cboTypeFidelisation.Text, v1), strSQL = "";
                if (BeltaRo.mySession.Cbdd.GetColumnDefinition(_client_table_name, strColumnName) == null)
                {
                    strSQL = "ALTER TABLE [" + _client_table_name + "] ADD [" + strColumnName.Replace("]", "]]") + "] BIT NULL";
                    _STR_SQL += strSQL + Environment.NewLine;
                    BeltaRo.mySession.Cbdd.ExecuteNonQuery(strSQL);
                }
                // This UPDATE runs even when the column already existed, so adding a gift whose
                // name matches an existing column resets that flag to 0 for every client.
                strSQL = "UPDATE [" + _client_table_name + "] SET [" + strColumnName.Replace("]", "]]") + "] = 0";
                BeltaRo.mySession.Cbdd.ExecuteNonQuery(strSQL);
                _STR_SQL += strSQL + Environment.NewLine;
            }
            SendConfigToPeer(_STR_SQL);
            listView.Items.Add(item);
            thisButton.Enabled = false;
            // Saves the whole loyalty tab immediately, so the new row is persisted without
            // pressing save.
            SaveConfiguration(btSaveFidelEtab, tabPageFid, "", cboTypeFidelisation.Text, true);
        }

        private void btSaveFidelEtab_Click(object sender, EventArgs e)
        {
            SaveConfiguration(btSaveFidelEtab, tabPageFid, "", cboTypeFidelisation.Text, true);
        }

        #endregion
        #region task coordonnes  task carte etab
        //  Sauve les paramètres de la page coordonnees
        private void btSaveCoordonnees_Click(object sender, EventArgs e)
        {
            SaveConfiguration(btSaveCoordonnees, tabPageCoordonnees, "", "", true);
        }
        //  Sauve les modèles des scms
        private void btSaveSms_Click(object sender, EventArgs e)
        {
            SaveConfigurationSms();
        }
        //  Sauve les paramètres communs de la page Configuration du Poste
        private void btSaveConfig_Click(object sender, EventArgs e)
        {
            // cboConfigPoste holds the establishment currently shown. For the one application
            // source tested here, a case-insensitive difference from the edited name offers to
            // rename it; renaming "Paris" to "Lyon" moves clients and common parameter rows from
            // Paris to Lyon.
            String strCurrentEtab = cboConfigPoste.Text;
            if (_application_source == FromApplication.WeaponOffice && strCurrentEtab.ToLower() != txtEtablissement.Text.ToLower())
            {
                if (ctlMessageBox.ShowMessage("Le nom de l'établissement [" + strCurrentEtab + "] a été modifié en '" + txtEtablissement.Text +
                    "' , Voulez-vous mettre à jours les clients y étant ratachés ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        string strSQL = "UPDATE Clients SET etablissement_cli = " + BeltaRo.mySession.Cbdd.SqlText(txtEtablissement.Text) + " WHERE etablissement_cli = " + BeltaRo.mySession.Cbdd.SqlText(strCurrentEtab);
                        BeltaRo.mySession.Cbdd.ExecuteNonQuery(strSQL);
                        strSQL = "UPDATE parametres_communs SET Poste = " + BeltaRo.mySession.Cbdd.SqlText(txtEtablissement.Text) + " WHERE Poste = " + BeltaRo.mySession.Cbdd.SqlText(strCurrentEtab);
                        BeltaRo.mySession.Cbdd.ExecuteNonQuery(strSQL);
                        // This must run after the previous UPDATE, because it finds the
                        // Etablissement row by the new poste that the move has just given it.
                        strSQL = "UPDATE parametres_communs SET str_param = " + BeltaRo.mySession.Cbdd.SqlText(txtEtablissement.Text) + " WHERE nom_param = 'Etablissement' AND Poste = " + BeltaRo.mySession.Cbdd.SqlText(txtEtablissement.Text);
                        BeltaRo.mySession.Cbdd.ExecuteNonQuery(strSQL);
                        // The local setting is renamed only when it pointed at the old name.
                        if (BeltaRo.mySession.Conf.LocalSettings.GetParameter("Etablissement", "").ToLower() == cboConfigPoste.Text.ToLower())
                            BeltaRo.mySession.Conf.LocalSettings.SetParameter("Etablissement", txtEtablissement.Text);
                        InitCboPoste(cboConfigPoste);
                        cboConfigPoste.Text = txtEtablissement.Text;
                        _etablissement = txtEtablissement.Text;
                    }
                    catch (Exception ex)
                    {
                        ctlMessageBox.ShowMessage("Erreur SaveConfiguration : ", BeltaRo.mySession.Error.GetFullErrorMessage(ex), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            // The local panel is saved with the edited name as its poste.
            SaveConfiguration(btSaveConfigLocal, pnlConfigLocal, txtEtablissement.Text);
            if (_restart)
            {
                // A null EventArgs marks a call from code, and in that case the SQL server change
                // and restart are skipped even when _restart is set.
                if (e != null)
                {
                    IpServerArgs myIpArgs = new IpServerArgs(txtBddName.Text, txtServerSql.Text, "sa", "<sa-password>");
                    if (ctlAskIp.ChangeIpSqlServer(myIpArgs))
                    {
                        ctlMessageBox.ShowMessage("L'application doit se fermer pour prendre en compte les modifications.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // The application is closed only after the server change succeeds and the
                        // message has been acknowledged.
                        ExitApplication_Submit(this, new EventArgs());
                    }
                    else ctlMessageBox.ShowMessage("Erreur sur le changement de base de données !", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void btSaveConfigGeneral_Click(object sender, EventArgs e)
        {
            //  Optimise les requêtes Serveur-Clients
            SaveConfiguration(btSaveConfigGeneral, pnlConfigWO);
            // The allowed establishments are saved after the general panel, and polling is
            // restarted afterwards.
            SaveEtabsAutorises();
            tmrValueChanged.Enabled = true;
        }

        private void cmbSMS_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox thisCombo = (ComboBox)sender;
            InitSmsTexteFromCombo(thisCombo);
        }

        private void btnNewModeleSMS_Click(object sender, EventArgs e)
        {
            FrmNouveauModeleSMS myFrm = new FrmNouveauModeleSMS(_conn);
            myFrm.ShowDialog();
            // The dialog returns in its Tag the SQL to replay on the peer; an empty Tag means
            // nothing was created, and the combos are not reloaded.
            if (myFrm.Tag.ToString() != "")
            {
                SendConfigToPeer(myFrm.Tag.ToString());
                InitCombosModele();
            }
        }

        private void cboConfigPoste_SelectedIndexChanged(object sender, EventArgs e)
        {
            // _no_event suppresses a reload while the combo is being changed by code.
            if (_no_event) return;
            DisplayConfiguration();
        }

        private void btnDelModeleSMS_Click(object sender, EventArgs e)
        {
            DeleteModeleSms();
        }

        private void tabControlConfig_MouseUp(object sender, MouseEventArgs e)
        {
            InitTabPages();
        }

        private void cmbUserNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A user name of two characters or fewer is treated as no selection and hides the
            // rights group.
            if (cmbUserNames.SelectedIndex != -1 && cmbUserNames.Items[cmbUserNames.SelectedIndex].ToString().Length > 2)
            {
                gpDroitsUser.Visible = true;
                DisplayConfigUtilisateurs(cmbUserNames.Items[cmbUserNames.SelectedIndex].ToString(), gpDroitsUser);
            }
            else
            {
                gpDroitsUser.Visible = false;
            }
        }

        private void chkCompteCaissier_CheckedChanged(object sender, EventArgs e)
        {
            // The two account-type boxes are kept opposite. _no_event is raised while the other
            // box is flipped, so its handler returns at once instead of bouncing back, and
            // InitRoleUtilisateur runs once.
            if (_no_event) return;
            // Change le role en Normal / Administrateur;
            _no_event = true;
            chkCompteNormal.Checked = !chkCompteCaissier.Checked;
            _no_event = false;
            InitRoleUtilisateur();
        }

        private void chkCompteNormal_CheckedChanged(object sender, EventArgs e)
        {
            if (_no_event) return;
            // Change le role en Normal / Administrateur;
            _no_event = true;
            chkCompteCaissier.Checked = !chkCompteNormal.Checked;
            _no_event = false;
            InitRoleUtilisateur();
        }

        private void btSaveUtilisateurs_Click(object sender, EventArgs e)
        {
            if (ctlMessageBox.ShowMessage("Voulez-vous enregistrer la configuration ?", "Enregistrement", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            // Reset so that only the SQL produced by SaveConfigUtilisateurs is sent to the peer.
            _STR_SQL = "";
            SaveConfigUtilisateurs(cmbUserNames.Text, gpDroitsUser);
            ctlMessageBox.ShowMessage("la configuration a été enregistrée", " Enregistrement", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            SendConfigToPeer(_STR_SQL);
        }

        private void btnAddUser_Click(object sender, EventArgs e)
        {
            // A Tag of "ADD" opens the name entry panel in new-user mode with visible characters;
            // any other Tag deletes the selected user.
            if (btAddUser.Tag.ToString() == "ADD")
            {
                ClearControlsUtilisateur();
                pnlNewUtilisateur.Visible = true;
                txtNewUtilisateur.Text = "";
                txtNewUtilisateur.Tag = "NEW";
                lblNewUtilisateur.Text = "Nouvel utilisateur";
                txtNewUtilisateur.PasswordChar = '\0';
                txtNewUtilisateur.Focus();
            }
            else DeleteUtilisateur(cmbUserNames.Text);
        }

        /// <summary>
        /// Escape hides the panel. Enter with non-blank text creates the user when the box's Tag is
        /// "NEW" and otherwise saves the text as the password.
        /// </summary>
        private void txtNewUtilisateur_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape) pnlNewUtilisateur.Visible = false;
            if (txtNewUtilisateur.Text.Trim() == "") return;
            if (e.KeyData != Keys.Return) return;
            if (txtNewUtilisateur.Tag.ToString() == "NEW") SaveUtilisateurNew(txtNewUtilisateur.Text);
            else SaveUtilisateurPwd(txtNewUtilisateur.Text);
        }

        private void btPwdUtilisateur_Click(object sender, EventArgs e)
        {
            ChangePwdUtilisateur(cmbUserNames.Text);
        }
        #endregion
        #region task mail
        /// <summary>
        /// Each mail option box enables its template combo; the four handlers below follow the same
        /// pattern.
        /// </summary>
        private void chkMailNouvelleFiche_CheckedChanged(object sender, EventArgs e)
        {
            comboModeleMailNouvelleFiche.Enabled = chkMailNouvelleFiche.Checked;
        }

        private void chkMailOptionAnniv_CheckedChanged(object sender, EventArgs e)
        {
            comboModeleMailAnniv.Enabled = chkMailOptionAnniv.Checked;
        }

        private void chkMailOptionFete_CheckedChanged(object sender, EventArgs e)
        {
            comboModeleMailFete.Enabled = chkMailOptionFete.Checked;
        }

        private void chkMailOptionFidelite_CheckedChanged(object sender, EventArgs e)
        {
            comboModeleMailFidelite.Enabled = chkMailOptionFidelite.Checked;
        }

        private void comboModeleMailFidelite_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboModele = (ComboBox)sender;
            if (comboModele.SelectedIndex == -1) return;
            try
            {
                
                // The preview URL is built from the web server address and the selected template
                // key, so a key "fidel.html" opens /womails/fidel.html on that server. Navigation
                // errors are ignored.
                String url = "http://" + BeltaRo.WEBUtilities.IPServeurWeb + "/womails/" + 
                    ((KeyValuePair<String, String>)comboModele.Items[comboModele.SelectedIndex]).Key;
                webPreviewMail.Navigate(url);
                
            }
            catch { }
        }

        private void btnSaveMailsPrefs_Click(object sender, EventArgs e)
        {
            SaveConfiguration(btnSaveMailsPrefs, tabPageMail, "");
        }
        #endregion
        #region task  system
        private void button4_Click(object sender, EventArgs e)
        {
            ctlMessageBox.ShowMessage("Cette fonction n'est pas implantée.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnModifierOrdreCols_Click(object sender, EventArgs e)
        {
            FrmOrdreColonnes myOrdreFrm = new FrmOrdreColonnes();
            // The column order is stored in the local setting "ordre_colonnes" only when the
            // dialog returns OK with a non-null Tag.
            if (myOrdreFrm.ShowDialog() == DialogResult.OK)
            {
                if (myOrdreFrm.Tag != null)
                {
                    BeltaRo.mySession.Conf.LocalSettings.SetParameter("ordre_colonnes", myOrdreFrm.Tag.ToString());
                }
            }
        }

        private void btnSetIPServer_Click(object sender, EventArgs e)
        {
            ctlAskIp.AskIp();
        }

        private void btBackup_Click(object sender, EventArgs e)
        {
            SaveDataBase();
        }

        private void btRestore_Click(object sender, EventArgs e)
        {
            RestoreDataBase();
        }

        private void button7_Click(object sender, EventArgs e)
        {
            UpDateClientsTable();
        }

        private void btRequest_Click(object sender, EventArgs e)
        {
            Form myFrm = new FrmRequest();
            myFrm.ShowDialog();
        }

        private void btnSetChampsSpeciaux_Click(object sender, EventArgs e)
        {
            FrmAlter myFrmAlter = new FrmAlter();
            myFrmAlter.ShowDialog();
        }

        private void btnAvanceBDD_Click(object sender, EventArgs e)
        {
            // After confirmation, deletes the registry key named after Application.ProductName. A
            // failed delete shows a message asking the user to check their rights.
            if (ctlMessageBox.ShowMessage("Voulez-vous supprimer les entrées de WeaponOffice dans la base de registre ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            if (BeltaRo.mySession.RegEdit.DeleteKey(Application.ProductName))
                ctlMessageBox.ShowMessage("La supression des clés dans la base de registre a été effectuée.", "Suppression", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else ctlMessageBox.ShowMessage("La supression des clés dans la base de registre n'a pasété effectuée." + Environment.NewLine + "Veuillez vérifier vos droits utilisateurs.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            FrmImport myFrm = new FrmImport();
            myFrm.ShowDialog();
        }
        #endregion
    }
}
