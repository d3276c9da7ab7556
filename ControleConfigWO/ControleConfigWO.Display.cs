/*
 * Loads stored configuration rows into the controls of the configuration user control, per
 * workstation (the Poste column), per loyalty type (TypeFidel), or as shared rows whose Poste is
 * 'ALL'. Most Display methods follow the same path: clear a control subtree, query the table named
 * by _conf_table_name, and hand each row to DisplayControls. While controls are filled, the shared
 * _no_event flag is usually raised so change handlers ignore the programmatic updates. Combo
 * initialisers supply the workstation and loyalty-type lists that later queries filter on. One
 * method performs a one-time schema change that splits the GENERAL loyalty settings into ADULTE
 * and ADOLESCENT.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BeltaRo;
using System.IO.Ports;
using Microsoft.Win32;
using ControleMessageBox;
using ControleAskIp;
using ControleJournaux;
using KeyValuePair = BeltaRo.WO.KeyValuePair;

namespace ControleConfigWO
{
    public partial class ControleConfigWO : UserControl
    {
        #region Private

        /// <summary>
        /// Returns the loyalty types to offer. It first reads the str_param values of the
        /// 'perso_fidel_%' rows, leaving out 'perso_fidel_valeur_%' rows, sorted by name so that
        /// perso_fidel_0_cli comes before perso_fidel_1_cli. It falls back to the distinct
        /// TypeFidel values of the configuration table only when that query returns null or its
        /// first value is "(TOUS)". A non-null table with no rows is returned unchanged.
        /// </summary>
        private DataTable DataTableFidels
        {
            get
            {
                string cmd = "SELECT str_param FROM parametres_communs WHERE nom_param LIKE 'perso_fidel_%' AND nom_param NOT LIKE 'perso_fidel_valeur_%' ORDER BY nom_param";
                DataTable dt = BeltaRo.mySession.Cbdd.GetDataTable(cmd);
                if (dt == null || (dt.Rows.Count > 0 && dt.Rows[0][0].ToString() == "(TOUS)"))
                {
                    cmd = "SELECT TypeFidel FROM " + this._conf_table_name + " WHERE TypeFidel IS NOT NULL GROUP BY TypeFidel";
                    dt = BeltaRo.mySession.Cbdd.GetDataTable(cmd);
                }
                return dt;
            }
        }

        /// <summary>
        /// Fills a loyalty-type combo from DataTableFidels and selects TypeFidel when one is given,
        /// or the first item otherwise. _no_event is raised for the whole call and lowered in
        /// finally, so a caller's own suppression ends when this returns. On any exception it shows
        /// the error and returns false.
        /// </summary>
        private bool InitCboTypeFidel(ComboBox Cbo, String TypeFidel = null)
        {
            try
            {
                _no_event = true;
                Cbo.DataSource = null;
                // Shown on every call, whichever combo is being filled.
                pnlTypeFidel.Visible = true;
                DataTable dt = this.DataTableFidels;
                //
                // init combo
                //
                if (dt == null)
                {
                    // With no table to bind, the combo gets the GENERAL type name as an unbound
                    // item instead.
                    Cbo.Items.Add(BeltaRo.Names.TYPE_FIDELISATION_GENERAL);
                }
                else
                {
                    // Both members use the single column of the query, so the displayed text and
                    // the selected value are the same string.
                    Cbo.DisplayMember = dt.Columns[0].ColumnName;
                    Cbo.ValueMember = dt.Columns[0].ColumnName;
                    Cbo.DataSource = dt;
                }
                //
                // Select item
                //
                if (TypeFidel != null)
                {
                    // Selects by matching text against the bound items.
                    Cbo.Text = TypeFidel;
                }
                else
                {
                    if (Cbo.Items.Count > 0)
                    {
                        try
                        {
                            Cbo.SelectedIndex = 0;
                        }
                        catch { Cbo.SelectedIndex = 0; }
                    }
                }
                return true;
            }
            catch (Exception Ex)
            {
                ctlMessageBox.ShowMessage("Erreur InitcboTypeFidelisation : " + BeltaRo.mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            finally
            {
                _no_event = false;
            }
        }
        /// <summary>
        /// Lists the serial port names the system reports, in the order returned. The list is empty
        /// on a machine without ports.
        /// </summary>
        private void InitCboImprimantePort()
        {
            cboImprimantePort.Items.Clear();
            string[] ss = SerialPort.GetPortNames();
            foreach (string s in ss) cboImprimantePort.Items.Add(s);
        }
        /// <summary>
        /// Builds a checkbox list of the translated database fields whose key starts with "perso_".
        /// Each item shows the translation and carries a KeyValuePair of key and translation in its
        /// Tag. When the translation dictionary is empty, the list is left cleared, with no column.
        /// </summary>
        private void InitLstChampAssocie()
        {
            lstChampsAssocies.Items.Clear();
            lstChampsAssocies.Columns.Clear();
            BeltaRo.ListViewGen.InitListView(lstChampsAssocies);
            lstChampsAssocies.CheckBoxes = true;
            lstChampsAssocies.HeaderStyle = ColumnHeaderStyle.None;
            lstChampsAssocies.Tag = "champ_perso_associe";
            // Returns before the column is added, so an empty dictionary leaves a list with no
            // column and no items.
            if (BeltaRo.mySession.Cbdd.tradChampsBDD.Count == 0) { return; }
            lstChampsAssocies.Columns.Add("Camp");
            BeltaRo.ListViewGen.SetWidthOfLastColumn(lstChampsAssocies);
            foreach (string key in BeltaRo.mySession.Cbdd.tradChampsBDD.Keys)
            {
                // Errors on a single entry are swallowed so that the remaining keys are still
                // listed.
                try
                {
                    if (key.StartsWith("perso_"))
                    {
                    ListViewItem lvi = new ListViewItem(BeltaRo.mySession.Cbdd.tradChampsBDD[key].ToString());
                    lvi.Tag = new KeyValuePair(key, BeltaRo.mySession.Cbdd.tradChampsBDD[key].ToString());
                    lvi.Font = new Font("Arial", 8, FontStyle.Bold);
                    lvi.ForeColor = Color.SteelBlue;
                    lstChampsAssocies.Items.Add(lvi);
                }
                }
                catch { }
            }
        }
        /// <summary>
        /// Lets the user pick an imaging device through the WIA selection dialog and writes its
        /// DeviceID into the given label and its tooltip. WIA objects are used late bound through
        /// dynamic. Any failure, including WIA being unavailable, is reported in a message box and
        /// leaves the label unchanged.
        /// </summary>
        private void GetScanner(Label lbl)
        {
            try
            {
                Type oCommon = Type.GetTypeFromCLSID(new Guid("850D1D11-70F3-4BE5-9A11-77AA6B2BB201"));      //  get the type associated with the guid
                Type.GetTypeFromProgID("WIA.CommonDialog", true);   //  throws where WIA is not registered, and under Mono (no COM activation: its CreateInstance would abort the runtime)
                dynamic oWiaCommonDialog = Activator.CreateInstance(oCommon);   //  create an instance of the type (late bound: no WIA interop assembly here)
                // The last argument turns off the cancel error, so cancelling the dialog returns
                // null and reaches the "no scanner" message instead of the catch.
                dynamic oWiaDevice = oWiaCommonDialog.ShowSelectDevice(0 /* WiaDeviceType.UnspecifiedDeviceType */, true, false);
                if (oWiaDevice != null)
                {
                    // WIA collections are 1-based. A device with no items throws here and ends in
                    // the catch before the label is written.
                    dynamic item = oWiaDevice.Items[1];
                    lbl.Text = (string)oWiaDevice.DeviceID;
                    toolTip1.SetToolTip(lbl, lbl.Text);
                }else{
                    ctlMessageBox.ShowMessage("Aucun scanner n'a été sélectionné", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception Ex)
            {
                ctlMessageBox.ShowMessage("Erreur : " + Environment.NewLine + BeltaRo.mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// One-time migration guarded by the existence of AdoAccomp. It requires GENERAL rows in
        /// parametres_communs and then creates the AdoAccomp and Clients_Identity tables. It copies
        /// every GENERAL row to ADULTE and ADOLESCENT and deletes the originals. It registers the
        /// two types under perso_fidel_0_cli and perso_fidel_1_cli and adds one bit column per type
        /// to clients. Each statement runs on its own call, and any exception is shown in a message
        /// box.
        /// </summary>
        private void InitFidelisationAdoAccomp()
        {
            if (BeltaRo.mySession.Cbdd.TableExists("AdoAccomp")){return;}
            try
            {
                string cmd = "SELECT * FROM parametres_communs WHERE TypeFidel = '" + BeltaRo.Names.TYPE_FIDELISATION_GENERAL + "'";
                DataRowCollection dtr = BeltaRo.mySession.Cbdd.GetDataRows(cmd);
                if (dtr == null || dtr.Count == 0) throw new Exception("La fidélisation GENERALE n'est pas paramétrée");
                // AdoAccomp is also the table tested on entry. Once this statement succeeds, later
                // calls return at the guard even if a following step fails.
                cmd = "CREATE TABLE [dbo].[AdoAccomp]("
                        + "[id_ac] [int] IDENTITY(1,1) NOT NULL,"
                        + "[id_ado_ac] [int] NOT NULL,"
                        + "[id_accomp_ac] [int] NOT NULL,"
                        + "[ado_identity_ac] [int] NOT NULL,"
                        + "[accomp_identity_ac] [int] NOT NULL,"
                        + "[date_ac] [datetime] NOT NULL,"
                        + "[comment_ac] [text] NULL,"
                        + "CONSTRAINT [PK_AdoAccomp] PRIMARY KEY CLUSTERED "
                        + "([id_ac] ASC)WITH "
                        + "(PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, "
                        + "IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, "
                        + "ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]"
                        + ")ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
                BeltaRo.mySession.Cbdd.ExecuteNonQuery(cmd);

                // The image columns are why TEXTIMAGE_ON is given. Like AdoAccomp, the table uses
                // an identity primary key.
                cmd = "CREATE TABLE [dbo].[Clients_Identity]("
                        + "[Id] [int] IDENTITY(1,1) NOT NULL,"
                        + "[id_cli_id] [int] NOT NULL,"
                        + "[date_id] [datetime] NOT NULL,"
                        + "[nom_id] [varchar] (100) NULL,"
                        + "[prenom_id] [varchar] (100) NULL,"
                        + "[date_naissance_id] [datetime] NULL,"
                        + "[age_id] [int] NULL,"
                        + "[adresse_id] [varchar] (100) NULL,"
                        + "[code_postal_id] [varchar] (100) NULL,"
                        + "[ville_id] [varchar] (100) NULL,"
                        + "[type_papier_id] [int] NULL,"
                        + "[numero_papier_id] [varchar] (100) NULL,"
                        + "[pic_sign_id] [image] NULL,"
                        + "[pic_id_id] [image] NULL,"
                        + "CONSTRAINT [PK_Clients_Identity] PRIMARY KEY CLUSTERED "
                        + "([Id] ASC)WITH "
                        + "(PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, "
                        + "IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, "
                        + "ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]"
                        + ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
                BeltaRo.mySession.Cbdd.ExecuteNonQuery(cmd);

                // The GENERAL rows are copied once per new type before they are deleted, so every
                // shared setting survives as both an ADULTE and an ADOLESCENT row. If no GENERAL
                // row exists, the check at the start throws before any table is created.
                foreach (DataRow dr in dtr)
                {
                    // The common part of the INSERT is built once, with each copied value escaped
                    // through SqlText. Only the TypeFidel literal differs between the two
                    // executions below.
                    cmd = "INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES (" + Environment.NewLine
                            + BeltaRo.mySession.Cbdd.SqlText(dr["nom_param"].ToString(), 0) + ", " + BeltaRo.mySession.Cbdd.SqlText(dr["str_param"].ToString(), 0) + ", " + BeltaRo.mySession.Cbdd.SqlText(dr["Poste"].ToString(), 0) + ", ";
                    BeltaRo.mySession.Cbdd.ExecuteNonQuery(cmd + "'" + BeltaRo.Names.TYPE_FIDELISATION_ADULTE + "')");
                    BeltaRo.mySession.Cbdd.ExecuteNonQuery(cmd + "'" + BeltaRo.Names.TYPE_FIDELISATION_ADOLESCENT + "')");
                }
                // Runs only after both copies of every GENERAL row have been inserted.
                cmd = "DELETE FROM parametres_communs WHERE TypeFidel = '" + BeltaRo.Names.TYPE_FIDELISATION_GENERAL + "'";
                BeltaRo.mySession.Cbdd.ExecuteNonQuery(cmd);
                // These names match the pattern read by DataTableFidels, so from then on the
                // loyalty combos list ADULTE first and ADOLESCENT second.
                BeltaRo.mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param) VALUES ('perso_fidel_0_cli', '" + BeltaRo.Names.TYPE_FIDELISATION_ADULTE + "')");
                BeltaRo.mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param) VALUES ('perso_fidel_1_cli', '" + BeltaRo.Names.TYPE_FIDELISATION_ADOLESCENT + "')");
                
                // DisplayConfiguration checks for perso_0_cli to decide whether the
                // associated-fields list is shown. Each new column gets an MS_Description extended
                // property built from its type name.
                BeltaRo.mySession.Cbdd.ExecuteNonQuery("ALTER TABLE clients ADD perso_0_cli BIT NULL");
                BeltaRo.mySession.Cbdd.ExecuteNonQuery("EXECUTE sp_addextendedproperty N'MS_Description', " + BeltaRo.Names.TYPE_FIDELISATION_ADULTE + ", N'SCHEMA', N'dbo', N'TABLE', N'clients', N'COLUMN', N'perso_0_cli'");
                BeltaRo.mySession.Cbdd.ExecuteNonQuery("ALTER TABLE clients ADD perso_1_cli BIT NULL");
                BeltaRo.mySession.Cbdd.ExecuteNonQuery("EXECUTE sp_addextendedproperty N'MS_Description', " + BeltaRo.Names.TYPE_FIDELISATION_ADOLESCENT + ", N'SCHEMA', N'dbo', N'TABLE', N'clients', N'COLUMN', N'perso_1_cli'");
            }
            catch (Exception Ex)
            {
                ctlMessageBox.ShowMessage(BeltaRo.mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Validates and appends an authorised establishment to lstEtabs only; nothing is written
        /// to the database here. The code must parse as an int. Duplicates are found by comparing
        /// the text of the Code column, so "7" and "007" count as different codes. The new row uses
        /// the same column order as DisplayEtabsAutorises, with "0" in the Id column where loaded
        /// rows carry Id_etab.
        /// </summary>
        private void AddEtabAutorise()
        {
            this.txtEtabsCode.Focus();
            int code = -1;
            if (int.TryParse(this.txtEtabsCode.Text, out code) == false)
            {
                ctlMessageBox.ShowMessage("Le code de l'établissement est incorrect", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (ListViewItem item in this.lstEtabs.Items)
            {
                if (item.SubItems[1].Text == this.txtEtabsCode.Text)
                {
                    ctlMessageBox.ShowMessage("Le code de l'établissement est déjà paramétré", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            ListViewItem lvi = new ListViewItem("0");
            lvi.SubItems.Add(this.txtEtabsCode.Text);
            lvi.SubItems.Add(this.txtEtabsDes.Text);
            // The cheque-sharing flag is stored as the text "1" or "0", the same form as the
            // column loaded from Share_cheque_etab.
            lvi.SubItems.Add(chkShareCheques.Checked ? "1" : "0");
            this.lstEtabs.Items.Add(lvi);
            this.txtEtabsCode.Text = "";
            this.txtEtabsDes.Text = "";
        }
        /// <summary>
        /// Removes the first selected establishment from the list only and resets the input fields.
        /// The list allows a single removal per call.
        /// </summary>
        private void DelEtabAutorise()
        {
            this.txtEtabsCode.Focus();
            if (this.lstEtabs.SelectedItems.Count == 0)
            {
                ctlMessageBox.ShowMessage("Veuillez sélectionner un établissement", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            this.lstEtabs.Items.Remove(this.lstEtabs.SelectedItems[0]);
            this.txtEtabsCode.Text = "";
            this.txtEtabsDes.Text = "";
            chkShareCheques.Checked = false;
        }
        /// <summary>
        /// Disables the establishment group when the EtablissementsAutorises table does not exist.
        /// Otherwise it rebuilds the columns and loads the rows sorted by code. The Id column has
        /// width 0, so it is kept hidden but still available in each item.
        /// </summary>
        private void DisplayEtabsAutorises()
        {
            if (BeltaRo.mySession.Cbdd.TableExists("EtablissementsAutorises") == false)
            {
                grpEtabs.Enabled = false;
                return;
            }
            grpEtabs.Enabled = true;
            ListViewGen.InitListView(this.lstEtabs);
            this.lstEtabs.Columns.Add("Id", 0);
            this.lstEtabs.Columns.Add("Code", 50);
            this.lstEtabs.Columns.Add("Etablissement", 250);
            this.lstEtabs.Columns.Add("Chèques", 50);
            ListViewGen.SetWidthOfLastColumn(this.lstEtabs);
            string cmd = "SELECT * FROM EtablissementsAutorises ORDER BY Code_etab";
            DataRowCollection dtr = BeltaRo.mySession.Cbdd.GetDataRows(cmd);
            if (dtr == null) return;
            foreach (DataRow dr in dtr)
            {
                ListViewItem lvi = new ListViewItem(dr["Id_etab"].ToString());
                lvi.SubItems.Add(dr["Code_etab"].ToString());
                lvi.SubItems.Add(dr["Societe_etab"].ToString());
                lvi.SubItems.Add(dr["Share_cheque_etab"].ToString());
                this.lstEtabs.Items.Add(lvi);
            }
        }
        /// <summary>
        /// Loads the settings shared by all workstations. When the table has a Poste column, only
        /// rows with Poste = 'ALL' are read; without it, every row is read. After the rows are
        /// applied, it derives the dependent UI: the second FTP radio button, the client-form font,
        /// the scanner tooltip, the establishment list, the web-registration state and the SMS
        /// loyalty check.
        /// </summary>
        private void DisplayCommonConfig(Control ctrl)
        {
            if (this._conf_table_name == "") {return;}
            _no_event = true;
            // Clearing is done under _no_event so that emptying the controls does not trigger
            // their handlers.
            this.ClearControls(ctrl);
            _no_event = false;
            string w_poste = null;
            // w_poste only serves as a flag for whether the Poste column exists; its value is not
            // placed in the query.
            if (BeltaRo.mySession.Cbdd.GetColumnDefinition(this._conf_table_name, "Poste", null) != null) {w_poste = "'ALL'";}
            string cmd = "SELECT * FROM " + this._conf_table_name + (w_poste == null ? "" : " WHERE Poste = 'ALL'");
            DataRowCollection dtr = BeltaRo.mySession.Cbdd.GetDataRows(cmd);
            if (dtr == null) {return;}
            _no_event = true;
            foreach (DataRow dr in dtr)
            {
                this.DisplayControls(dr, ctrl);
            }
            _no_event = false;
            // Only rdbFtp1 is set from the rows, so its partner is set to the opposite value here.
            this.rdbFtp2.Checked = !this.rdbFtp1.Checked;
            this.SetFontFicheClient(this.lblFontFicheClient.Font);
            this.toolTip1.SetToolTip(this.lblScannerGen, this.lblScannerGen.Text);
            this.DisplayEtabsAutorises();
            // Called directly after _no_event is lowered so that the handler's logic runs against
            // the freshly loaded value.
            this.chkInscriptionWeb_CheckedChanged(this, null);
            CheckSmsFidActive();
        }
        /// <summary>
        /// Loads the client-form settings. In SQL LIKE, '_' matches any single character, so 'fc_%'
        /// selects any name starting with "fc" followed by at least one character, and 'cmpobl%'
        /// any name starting with "cmpobl". The save button is enabled only when the query returns
        /// rows.
        /// </summary>
        private void DisplayFicheClient(Control ctrl)
        {
            if (this._conf_table_name == "") {return;}
            _no_event = true;
            this.ClearControls(ctrl);
            _no_event = false;
            string cmd = "SELECT * FROM " + this._conf_table_name + " WHERE nom_param like 'fc_%' OR nom_param like 'cmpobl%'";
            DataRowCollection dtr = BeltaRo.mySession.Cbdd.GetDataRows(cmd);
            if (dtr == null) {return;}
            _no_event = true;
            foreach (DataRow dr in dtr)
            {
                this.DisplayControls(dr, ctrl);
            }
            _no_event = false;
            this.DisplayTexteCnil();
            btSaveFicheClient.Enabled = true;
        }
        /// <summary>
        /// Loads the 'ALL' rows into the given control. Unlike DisplayCommonConfig, it does not
        /// check for the Poste column and does not raise _no_event, so handlers run while the
        /// controls are cleared and filled.
        /// </summary>
        private void DisplayAdoAccomp(Control ctrl)
        {
            if (this._conf_table_name == "") {return;}
            this.ClearControls(ctrl);
            string cmd = "SELECT * FROM " + this._conf_table_name + " WHERE Poste = 'ALL'";
            DataRowCollection dtr = BeltaRo.mySession.Cbdd.GetDataRows(cmd);
            if (dtr == null) { return; }
            foreach (DataRow dr in dtr)
            {
                this.DisplayControls(dr, ctrl);
            }
        }
        /// <summary>
        /// Loads the touch-screen settings for the workstation named in cboConfigTactile, or every
        /// row when that text is empty. It then reflects two machine-wide policy values. The
        /// OneDrive box is checked when DisableFileSync reads "0", and the swipe box when
        /// AllowEdgeSwipe reads "1". Both keys are opened with write access.
        /// </summary>
        private void DisplayTactile()
        {
            this.ClearControls(tabPageTactile);
            string cmd = "SELECT * FROM " + this._conf_table_name;
            cmd += this.cboConfigTactile.Text != "" ? " WHERE Poste = " + BeltaRo.mySession.Cbdd.SqlText(this.cboConfigTactile.Text, 0) : "";
            DataRowCollection dtr = BeltaRo.mySession.Cbdd.GetDataRows(cmd);
            if (dtr == null) { return; }
            foreach (DataRow dr in dtr)
            {
                this.DisplayControls(dr, this.tabPageTactile);
            }
            string lpSubKey = @"Software\Policies\Microsoft\Windows\OneDrive";
            string lpValue = "DisableFileSync";
            RegistryKey hKey1 = Registry.LocalMachine;
            RegistryKey hKey2;
            hKey2 = hKey1.OpenSubKey(lpSubKey, true);
            string tmp = hKey2.GetValue(lpValue).ToString();
            this.chkEnableOneDrive.Checked = tmp == "0";
            lpSubKey = @"Software\Policies\Microsoft\Windows\EdgeUI";
            lpValue = "AllowEdgeSwipe";
            hKey2 = hKey1.OpenSubKey(lpSubKey, true);
            tmp = hKey2.GetValue(lpValue).ToString();
            this.chkEnableSwipScreen.Checked = tmp == "1";
        }
        /// <summary>
        /// The client-form checkbox is shown only for a cash-register workstation, and it is
        /// unchecked whenever that option is off.
        /// </summary>
        private void InitFicheClientCaisse()
        {
            this.chkFicheClientCaisse.Visible = this.chkPosteCaisse.Checked;
            if (this.chkPosteCaisse.Checked == false) this.chkFicheClientCaisse.Checked = false;
        }
        /// <summary>
        /// Loads the per-workstation settings chosen in cboConfigPoste, or every row when its text
        /// is empty. The panel is enabled only when the table has a Poste column. The
        /// associated-fields list, the loyalty, printer-port and CNIL combos are refreshed before
        /// the rows are applied. Afterwards it sets the delete button, the CNIL-related visibility,
        /// the client-form checkbox and the SQL Server status.
        /// </summary>
        private void DisplayConfiguration()
        {
            // config actifs à partir du nouveau système multi-poste
            // 
            pnlConfigLocal.Enabled = BeltaRo.mySession.Cbdd.GetColumnDefinition(_conf_table_name, "Poste", null) != null;
            // The translation check below can hide the list again even when the column exists.
            lstChampsAssocies.Visible = BeltaRo.mySession.Cbdd.GetColumnDefinition("Clients", "perso_0_cli", null) != null;
            this.ClearControls(pnlConfigLocal);
            //
            // init
            //
            if (BeltaRo.mySession.Cbdd.tradChampsBDD.Count == 0)
            {
                lblChampAssocie.Visible = false;
                lstChampsAssocies.Visible = false;
            }else
            {
                InitLstChampAssocie();
            }
            // Clears _no_event in its finally block; the flag is raised again before the rows are
            // applied.
            InitCboTypeFidel(cboTypeFidelConfig);
            InitCboImprimantePort();
            InitCboFenetreSaisieCnil();
            //
            // affichage des champs
            //
            string cmd = "SELECT * FROM " + this._conf_table_name;
            cmd += this.cboConfigPoste.Text != "" ? " WHERE Poste = " + BeltaRo.mySession.Cbdd.SqlText(this.cboConfigPoste.Text, 0) : "";
            DataRowCollection dtr = BeltaRo.mySession.Cbdd.GetDataRows(cmd);
            if (dtr == null) return;
            _no_event = true;
            foreach (DataRow dr in dtr)
            {
                this.DisplayControls(dr, this.pnlConfigLocal);
            }
            _no_event = false;
            // The local establishment's own workstation cannot be deleted from here, so its delete
            // button stays disabled.
            this.btDeletePoste.Enabled = true;
            if (cboConfigPoste.Text == _etablissement) btDeletePoste.Enabled = false;
            this.toolTip1.SetToolTip(this.txtPrinterCnil, this.txtPrinterCnil.Text);
            this.chkPhotoCNIL.Visible = this.chkPhoto.Checked;
            InitFicheClientCaisse();
            SetStatusButtonSqlServerLocal();
        }
        /// <summary>
        /// Shows the state of the local SQL Server instance. The service name is "MSSQL$" followed
        /// by the instance text, for example "SQLEXPRESS" gives "MSSQL$SQLEXPRESS". When called
        /// from the back office it returns with the state label hidden. A stopped service turns the
        /// name gray and disables the stop button. The label appears only for a client workstation
        /// whose service is stopped. Errors, such as an unknown service, are shown in a message
        /// box.
        /// </summary>
        private void SetStatusButtonSqlServerLocal()
        {
            lblSqlServerState.Visible = false;
            try
            {
                if (_application_source == ControleConfigWO.FromApplication.BackOffice) return;
                txtServiceSqlServerName.ForeColor = System.Drawing.Color.Red;
                // The stop button starts out enabled only for a client workstation and is disabled
                // again below if the service is already stopped.
                this.btStopServiceSql.Enabled = this.rdbPosteClient.Checked;
                string instanceName = "MSSQL$" + this.txtServiceSqlServerName.Text;
                ServiceSqlServer myService = new ServiceSqlServer(instanceName);
                if (myService.mySC.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                {
                    txtServiceSqlServerName.ForeColor = System.Drawing.Color.Gray;
                    btStopServiceSql.Enabled = false;
                }
                lblSqlServerState.Visible = this.rdbPosteClient.Checked && myService.Status == ServiceSqlServer.ServiceStatus.Stopped;
            }
            catch (Exception Ex)
            {
                ctlMessageBox.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Rebuilds the update-history block for the workstation in cboPosteSystem. The title shows
        /// the maj_wo row that GetDataRow returns from a list sorted in descending string order, so
        /// "1.9" sorts before "1.10". Each 'MAJ-%' row adds a name label and a value label copied
        /// from the lblMaj0 and lblMajDate0 templates. Errors are wrapped and rethrown rather than
        /// shown.
        /// </summary>
        private void DisplayMajWo()
        {
            try
            {
                grpMajWo.Controls.Clear();
                grpMajWo.Text = "AUCUNE INFORMATION";
                string cmd = "SELECT str_param FROM " + this._conf_table_name + " WHERE nom_param = 'maj_wo' AND Poste = " + BeltaRo.mySession.Cbdd.SqlText(cboPosteSystem.Text, 0) + " ORDER BY str_param DESC";
                DataRow dr = BeltaRo.mySession.Cbdd.GetDataRow(cmd);
                if (dr != null) grpMajWo.Text = "Mise à jour WO version : " + dr[0].ToString();
                cmd = "SELECT * FROM " + this._conf_table_name + " WHERE nom_param LIKE 'MAJ-%' AND Poste = " + BeltaRo.mySession.Cbdd.SqlText(cboPosteSystem.Text, 0) + " ORDER BY nom_param";
                DataRowCollection dtr = BeltaRo.mySession.Cbdd.GetDataRows(cmd);
                if (dtr == null) { return; }
                int Top = this.lblMaj0.Top;
                // Rows are spaced by the template height plus 5 pixels: with lblMaj0 at Top 20 and
                // Height 17, the rows sit at 20, 42 and 64.
                int Ecart = this.lblMaj0.Height + 5;
                int nb = 1;
                foreach (DataRow row in dtr)
                {
                    Label lbl = new Label();
                    lbl.BackColor = this.lblMaj0.BackColor;
                    lbl.BorderStyle = this.lblMaj0.BorderStyle;
                    lbl.Font = this.lblMaj0.Font;
                    lbl.Location = this.lblMaj0.Location;
                    lbl.Top = Top;
                    lbl.Name = "lblMaj" + nb++.ToString();
                    lbl.Size = this.lblMaj0.Size;
                    lbl.TextAlign = this.lblMaj0.TextAlign;
                    lbl.Text = row["nom_param"].ToString().Replace("MAJ-", "");
                    grpMajWo.Controls.Add(lbl);
                    nb = 1;
                    lbl = new Label();
                    lbl.BackColor = this.lblMajDate0.BackColor;
                    lbl.BorderStyle = this.lblMajDate0.BorderStyle;
                    lbl.Font = this.lblMajDate0.Font;
                    lbl.Location = this.lblMajDate0.Location;
                    // The value label sits 3 pixels lower than its name label, and its Tag keeps
                    // the full nom_param including the prefix.
                    lbl.Top = Top + 3;
                    lbl.Name = "lblMajDate" + nb++.ToString();
                    lbl.Size = this.lblMajDate0.Size;
                    lbl.TextAlign = this.lblMajDate0.TextAlign;
                    lbl.Text = row["str_param"].ToString();
                    lbl.Tag = row["nom_param"].ToString();
                    grpMajWo.Controls.Add(lbl);
                    // Keeps the value label above the name label where the two overlap.
                    lbl.BringToFront();
                    Top += Ecart;
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("DisplayMajWo", Ex);
            }
        }
        /// <summary>
        /// Loads the system information for the workstation in cboPosteSystem, or every row when
        /// its text is empty, then refreshes the tooltips and the update history. The save button
        /// is first enabled by application source. When rows are found, that setting is replaced by
        /// whether the selected workstation equals the local Etablissement setting.
        /// </summary>
        private void DisplayConfigurationSystem()
        {
            this.btSaveConfigurationSystem.Enabled = _application_source == ControleConfigWO.FromApplication.WeaponOffice;
            this.ClearControls(tabInfos);
            string cmd = "SELECT * FROM " + this._conf_table_name;
            cmd += this.cboPosteSystem.Text != "" ? " WHERE Poste = " + BeltaRo.mySession.Cbdd.SqlText(this.cboPosteSystem.Text, 0) : "";
            DataRowCollection dtr = BeltaRo.mySession.Cbdd.GetDataRows(cmd);
            if (dtr == null) { return; }
            foreach (DataRow dr in dtr)
            {
                this.DisplayControls(dr, tabInfos);
            }
            this.toolTip1.SetToolTip(this.lblSysCPU, this.lblSysCPU.Text);
            this.toolTip1.SetToolTip(this.lblSysOs, this.lblSysOs.Text);
            this.toolTip1.SetToolTip(this.lblPathWo, this.lblPathWo.Text);
            this.btSaveConfigurationSystem.Enabled = cboPosteSystem.Text == BeltaRo.mySession.Conf.LocalSettings.GetParameter("Etablissement", "");
            this.DisplayMajWo();
        }
        /// <summary>
        /// Resets the SMS options and then loads them for all loyalty types or for the type
        /// selected in cboTypeFidelSms. When the call does not come from those two controls,
        /// all-types mode is chosen if no enabled SMS option row has a non-empty TypeFidel, that is
        /// when the query returns null. In all-types mode only rows without a TypeFidel are
        /// applied; otherwise only rows of the selected type.
        /// </summary>
        private void DisplayConfigSms(Control sender = null)
        {
            try
            {
                btSaveSms.Enabled = _application_source == ControleConfigWO.FromApplication.WeaponOffice;
                chkSMSOptionFiche.Checked = false;
                chkSMSOptionAnniversaire.Checked = false;
                chkSMSOptionFete.Checked = false;
                chkSMSOptionFid.Checked = false;
                txtSMSOptionFiche.Text = "";
                txtSMSOptionAnniversaire.Text = "";
                txtSMSOptionFete.Text = "";
                txtSMSOptionFid.Text = "";
                udNbJoursAnniv.Value = 0;
                udSeuilSmsFid.Value = 0;
                // sender is compared by reference, so only these two controls skip the decision
                // and keep the mode the user just set.
                if (sender != chkFidelSmsAll && sender != cboTypeFidelSms) //evite de recharger si on clique sur le checkbox
                {
                    _no_event = true;
                    string cmd = "SELECT * FROM " + this._conf_table_name + "  WHERE ((nom_param = 'sms_option_anniversaire' AND str_param = '1') OR (nom_param = 'sms_option_fete' AND str_param = '1') OR (nom_param = 'sms_option_fid' AND str_param = '1') OR (nom_param = 'sms_option_nouvelle_fiche' AND str_param = '1')) AND (TypeFidel IS NOT NULL AND TypeFidel <> '')";
                    DataRowCollection dtr = BeltaRo.mySession.Cbdd.GetDataRows(cmd);
                    chkFidelSmsAll.Checked = dtr == null;
                    cboTypeFidelSms.Enabled = !chkFidelSmsAll.Checked;
                    _no_event = false;
                }
                if (chkFidelSmsAll.Checked == true)
                {
                    // Unbinding the combo leaves it with no items, so it is filled again on the
                    // next switch back to per-type mode.
                    cboTypeFidelSms.DataSource = null;
                }
                else
                {
                    if (cboTypeFidelSms.Items.Count == 0)
                    {
                        _no_event = true;
                        InitCboTypeFidel(cboTypeFidelSms);
                        _no_event = false;
                    }
                }
                string cmdsms = "SELECT * FROM " + this._conf_table_name + (chkFidelSmsAll.Checked ? "  WHERE TypeFidel IS NULL OR TypeFidel = ''" : " WHERE TypeFidel = " + BeltaRo.mySession.Cbdd.SqlText(cboTypeFidelSms.Text, 0));
                DataRowCollection dtrsms = BeltaRo.mySession.Cbdd.GetDataRows(cmdsms);
                if (dtrsms == null) return;
                foreach (DataRow dr in dtrsms)
                {
                    this.DisplayControls(dr, tabPageSms);
                }
            }
            catch (Exception Ex)
            {
                ctlMessageBox.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        #endregion

        /// <summary>
        /// Offers a single entry, FrmSaisieCnilGen, and selects it. The finally block lowers
        /// _no_event although this method never raises it, so it also ends any suppression set by
        /// its caller.
        /// </summary>
        private bool InitCboFenetreSaisieCnil() 
        {
            try
            {
                cboFenetreSaisieCnil.Items.Clear();
                cboFenetreSaisieCnil.Items.Add("FrmSaisieCnilGen");
                cboFenetreSaisieCnil.SelectedIndex = 0;
                return true;
            }
            catch (Exception Ex)
            {
                ctlMessageBox.ShowMessage("Erreur InitCboFenetreSaisieCnil : " + BeltaRo.mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            finally
            {
                _no_event = false;
            }
        }
        /// <summary>
        /// Fills a workstation combo with the distinct non-empty Poste values other than 'ALL', and
        /// reads the local Etablissement setting into _etablissement. It returns false without
        /// binding when the table has no Poste column. If the setting is empty, it selects the
        /// first workstation and adopts its name as _etablissement. An empty list disables the
        /// delete button.
        /// </summary>
        private bool InitCboPoste(ComboBox cbo)
        {
            try
            {
                cbo.DataSource = null;
                _etablissement = BeltaRo.mySession.Conf.LocalSettings.GetParameter("Etablissement", "");
                //
                // init combo
                //
                _no_event = true;
                if( BeltaRo.mySession.Cbdd.GetColumnDefinition(this._conf_table_name, "Poste", null) == null){
                    // This early return still passes through finally, so _no_event is lowered.
                    return false;
                }
                cbo.DisplayMember = "Poste";
                cbo.ValueMember = "Poste";
                string cmd = "SELECT Poste FROM " + this._conf_table_name + " WHERE Poste <>'' AND Poste <> 'ALL' GROUP BY Poste";
                DataTable dt = BeltaRo.mySession.Cbdd.GetDataTable(cmd);
                // A null result is treated as an error and reported through the catch, unlike an
                // empty table, which is bound normally.
                if (dt == null) throw new Exception("Problème sur la recherche des postes.");
                cbo.DataSource = dt;
                //
                // Select item
                //
                if (cbo.Items.Count > 0)
                {
                    try
                    {
                        if (_etablissement != "" && _etablissement != null)
                        {
                            cbo.Text = _etablissement;
                        }
                        else
                        {
                            cbo.SelectedIndex = 0;
                            _etablissement = cbo.Text;
                        }
                    }
                    catch { cbo.SelectedIndex = 0; }
                }
                else btDeletePoste.Enabled = false;
                return true;
            }
            catch (Exception Ex)
            {
                ctlMessageBox.ShowMessage("Erreur Initcbo : " + BeltaRo.mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            finally
            {
                _no_event = false;
            }
        }
        /// <summary>
        /// Deletes every row of the selected workstation after confirmation, then rebinds the
        /// workstation combo and reloads the panel. It refuses a blank selection, the local
        /// workstation, and the case where fewer than two workstations are listed, so the last one
        /// cannot be removed. The return value of InitCboPoste decides whether the panel is
        /// enabled.
        /// </summary>
        private void DeleteConfForPoste()
        {
            if (cboConfigPoste.Text == "" || cboConfigPoste.Text == _etablissement || cboConfigPoste.Items.Count < 2)
            {
                ctlMessageBox.ShowMessage("Impossible de supprimer cette configuration !", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                if (ctlMessageBox.ShowMessage("Voulez-vous supprimer laconfiguration pour le poste " + cboConfigPoste.Text + " ?", "ATTENTION", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                string cmd = "DELETE FROM " + this._conf_table_name;
                cmd += " WHERE Poste = " + BeltaRo.mySession.Cbdd.SqlText(cboConfigPoste.Text, 0);
                BeltaRo.mySession.Cbdd.ExecuteNonQuery(cmd);
                _etablissement = "";
                this.pnlConfigLocal.Enabled = this.InitCboPoste(cboConfigPoste);
                this.DisplayConfiguration();
            }
        }
        /// <summary>
        /// Reads one parametres_communs value for a parameter and loyalty type, both escaped
        /// through SqlText. The three gift-list and CNIL voucher parameters are read from TexteRtf;
        /// every other name is read from str_param. It returns "" when no row matches, and wraps
        /// any exception under the label "csFidelite.GetValueFromParamCommun".
        /// </summary>
        private string GetValueFromParamCommun(string ParamName, string TypeFidel)
        {
            try
            {
                string cmd = "";
                if (ParamName == "fidel_depense_cadeau_liste" || ParamName == "fidel_passage_cadeau_liste" || ParamName == "fidel_local_bon_cnil")
                {
                    cmd = "SELECT TexteRtf FROM parametres_communs WHERE nom_param = " + BeltaRo.mySession.Cbdd.SqlText(ParamName, 0) + " AND TypeFidel = " + BeltaRo.mySession.Cbdd.SqlText(TypeFidel, 0);

                }else{
                    cmd = "SELECT str_param FROM parametres_communs WHERE nom_param = " + BeltaRo.mySession.Cbdd.SqlText(ParamName, 0) + " AND TypeFidel = " + BeltaRo.mySession.Cbdd.SqlText(TypeFidel, 0);
                }
                DataRow dr = BeltaRo.mySession.Cbdd.GetDataRow(cmd);
                if (dr == null) return "";
                return dr[0].ToString();
            }
            catch (Exception Ex)
            {
                throw new Exception("csFidelite.GetValueFromParamCommun", Ex);
            }
        }
    }
}
