/*
 * Event handlers and helper routines for a WinForms settings control. They cover the customer-card
 * colours, font and logo, loyalty types and options, screen backgrounds, server URL checks,
 * balance updates, photo import, history purging, duplicate-customer removal, stopping a local SQL
 * Server instance, and registry and touch-screen switches. The control-wide flag _no_event makes
 * several selection handlers return at once, so programmatic filling of combos and check boxes
 * does not reload or mark anything dirty. Edit handlers enable a save button and stop
 * tmrValueChanged, and the save handlers start it again. Ping buttons get their target URL in
 * their Tag from the matching server text box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Web;
using BeltaRo;
using TypeTicket = BeltaRo.Fidelite.TypeTicket;

namespace ControleConfigWO
{
    public partial class ControleConfigWO : UserControl
    {
        #region COULEUR, FONTE FICHE CLIENT

        /// <summary>
        /// Opens the colour dialog at the box's current back colour and does nothing on cancel. The
        /// chosen colour goes into both the box's BackColor and a bitmap of the same size filled
        /// with it, then the preview label is refreshed.
        /// </summary>
        private void SetColorPictureBox(PictureBox Pic)
        {
            colorDialog1.Color = Pic.BackColor;
            if (colorDialog1.ShowDialog() != DialogResult.OK) return;
            // mise à jour fiche client
            Image img = new Bitmap(Pic.Width, Pic.Height);
            Graphics graph = Graphics.FromImage(img);
            Rectangle Rect = new Rectangle(0, 0, Pic.Width, Pic.Height);
            // Both gradient ends are the same colour, so the fill is uniform and the 0° angle has
            // no visible effect.
            Brush bru = new System.Drawing.Drawing2D.LinearGradientBrush(Rect, colorDialog1.Color,
                colorDialog1.Color, 0.0f);
            Pic.Image = img;
            // SetFontFicheClient reads the BackColor of the two colour boxes, so it must be
            // updated before the call below.
            Pic.BackColor = colorDialog1.Color;
            graph.FillRectangle(bru, Rect);
            graph.Dispose();
            // The current font is passed back unchanged; the call is only made to push the new
            // fore and back colours onto the preview label.
            SetFontFicheClient(lblFontFicheClient.Font);
        }

        /// <summary>
        /// The font comes from the caller, but the colours always come from the BackColor of
        /// picCouleurForeColor and picCouleurBackColor.
        /// </summary>
        private void SetFontFicheClient(Font Fnt)
        {
            lblFontFicheClient.Font = Fnt;
            lblFontFicheClient.ForeColor = picCouleurForeColor.BackColor;
            lblFontFicheClient.BackColor = picCouleurBackColor.BackColor;
        }

        #endregion

        #region METHODES

        /// <summary>
        /// Success means only that WEBUtilities.Ping returned without throwing. Any exception is
        /// caught and shown with its full message, so this method never throws to the button
        /// handler.
        /// </summary>
        private void PingUrl(string url)
        {
            try
            {
                WEBUtilities.Ping(url, false);
                ctlMessageBox.ShowMessage("La connexion à l'url '" + url + "' est effective",
                    "Connexion", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Impossible de joindre l'url '" + url +
                    "' : " + mySession.Error.GetFullErrorMessage(ex), "Attention", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        #endregion

        #region EVENEMENTS

        #region FICHE CLIENT

        /// <summary>
        /// Shared by the colour boxes; the sender is cast to PictureBox, so only PictureBox
        /// controls may be wired here.
        /// </summary>
        private void picCouleur_Click(object sender, EventArgs e)
        { SetColorPictureBox((PictureBox)sender); }

        /// <summary>
        /// Only PNG files are offered. The image is loaded straight from the chosen path, unlike
        /// the background image, which is first copied into the startup folder.
        /// </summary>
        private void picLogo_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Image PNG|*.png";
            if (fd.ShowDialog() != DialogResult.OK) { return; }
            picLogo.Image = Image.FromFile(fd.FileName);
        }

        private void lblFontFicheClient_Click(object sender, EventArgs e)
        {
            fontDialog1.Font = lblFontFicheClient.Font;
            if (fontDialog1.ShowDialog() != DialogResult.OK) { return; }
            // The label shows family;size;style, for example Arial, 10.5 and Bold give
            // "Arial;10.5;Bold" (the size uses the current culture, so a French culture gives
            // "10,5"). Combined styles appear as "Bold, Italic".
            lblFontFicheClient.Text = fontDialog1.Font.FontFamily.Name + ";" + fontDialog1.Font.Size.ToString()
                + ";" + fontDialog1.Font.Style.ToString();
            lblFontFicheClient.Font = fontDialog1.Font;
        }

        #endregion

        #region FIDELISATION

        #region CHEQUES

        /// <summary>
        /// Visibility follows the radio buttons. With rdDepenseLocal checked, the spending and
        /// visit groups show and the cheque-value group hides. The sponsor group and its check box
        /// show only with rdDepenseCourrier.
        /// </summary>
        private void rdbFidelCourrier_CheckedChanged(object sender, EventArgs e)
        {
            grpFidelDepense.Visible = grpFidelPassage.Visible = rdDepenseLocal.Checked;
            // Derived from the visibility set on the previous line, so it is always the inverse of
            // rdDepenseLocal.Checked.
            grpParrinageValCheque.Visible = !grpFidelPassage.Visible;
            grpParrain.Visible = chkParrain.Visible = rdDepenseCourrier.Checked;
            if (!chkParrain.Visible)
            {
                // Hidden sponsor settings are cleared so an invisible check box and points value
                // are not kept. Unchecking also fires chkParrain_CheckedChanged, which hides
                // grpParrain.
                chkParrain.Checked = false;
                upParrainPts.Value = 0;
            }
        }
        #endregion

        #region TYPE FIDELISATION
        private void chkOptionDate_CheckedChanged(object sender, EventArgs e)
        {
            gpOptionDate.Enabled = chkOptionDate.Checked;
        }

        private void btGesTypeFidel_Click(object sender, EventArgs e)
        {
            AddTypeFidel();
        }

        private void txtNewTypeFidel_TextChanged(object sender, EventArgs e)
        {
            // A name made only of spaces counts as empty, so saving stays disabled; the Return key
            // handler below applies the same rule.
            btSaveNewTypeFidel.Enabled = txtNewTypeFidel.Text.Trim() != "";
        }

        private void btSaveNewTypeFidel_Click(object sender, EventArgs e)
        {
            SaveNewTypeFidel();
        }

        private void cboTypeFidelisation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while the combo is being filled by code, so only a user choice reloads the
            // loyalty settings.
            if (_no_event) return;
            DisplayFidelite(cboTypeFidelisation.Text);
            // Deletion is disabled whenever FidelisationUnique() returns true.
            btDelTypeFidel.Enabled = !FidelisationUnique();
        }

        private void btDelTypeFidel_Click(object sender, EventArgs e)
        {
            DeleteTypeFidel();
        }

        private void txtNewTypeFidel_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyData is compared exactly, so Shift+Escape or Ctrl+Return do not match. Escape
            // hides the add panel without saving.
            if (e.KeyData == Keys.Escape)
                pnlAddTypeFidel.Visible = false;
            if (e.KeyData == Keys.Return && txtNewTypeFidel.Text.Trim() != "") SaveNewTypeFidel();
        }
        #endregion

        private void btPrinter_Click(object sender, EventArgs e)
        {
            // Sends the result to the same text box as clicking txtPrinterCnil does.
            GetPrinter(txtPrinterCnil);
        }

        #region RICH TEXT BOX
        private void btRTB_Click(object sender, EventArgs e)
        {

        }

        private void lstPassageFid_DoubleClick(object sender, EventArgs e)
        {
            // The sender is cast to ListView, so this handler must only be attached to list views.
            SetTicketText((ListView)sender);
        }
        #endregion

        #endregion

        #region FOND DE TICKET

        /// <summary>
        /// The chosen image is copied into the startup folder unless it already lies under that
        /// folder or a file with the same name already exists there. It is then always loaded from
        /// the startup folder, and the label keeps only the file name.
        /// </summary>
        private void picFondEcran_Click(object sender, EventArgs e)
        {
            PictureBox Pic = picFondVeille;
            Label lbl = lblFondVeille;
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Image PNG|*.png|Image JPEG|*.jpg|Image Bitmap|*.bmp";
            if (fd.ShowDialog() != DialogResult.OK) { return; }
            FileInfo fl = new FileInfo(fd.FileName);
            // For example, picking C:\img\fond.png yields StartupPath\fond.png. If that name
            // already exists there, it is not overwritten and that existing file is what gets
            // displayed.
            string file = Application.StartupPath + @"\" + fl.Name;
            if (!fl.FullName.StartsWith(Application.StartupPath)
                && !File.Exists(file))
                File.Copy(fl.FullName, file);
            Pic.Image = Image.FromFile(Application.StartupPath + @"\" + fl.Name);
            lbl.Text = fl.Name;
        }

        private void btDelFondEcran_Click(object sender, EventArgs e)
        {
            // Clears the same picFondVeille/lblFondVeille pair as btDelFondVeille_Click, so both
            // buttons have the same effect.
            PictureBox Pic = picFondVeille;
            Label lbl = lblFondVeille;
            lbl.Text = "";
            Pic.Image = null;
        }

        private void btDelFondVeille_Click(object sender, EventArgs e)
        {
            lblFondVeille.Text = "";
            picFondVeille.Image = null;
        }

        private void richTextBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // GetTicketsText gets the Cnil ticket type and the current RTF, and its result
            // replaces the box content; lblTitreCnil_Click does the same.
            rtbCnil.Rtf = GetTicketsText(TypeTicket.Cnil, rtbCnil.Rtf);
        }
        #endregion

        #region SMS

        private void cboTypeFidelConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only stores the combo text in _type_fidel; nothing is reloaded here.
            _type_fidel = cboTypeFidelConfig.Text;
        }

        #endregion

        #region PARAMETRES GENERAUX

        private void btEtabsAdd_Click(object sender, EventArgs e)
        {
            AddEtabAutorise();
        }

        private void btEtabsDel_Click(object sender, EventArgs e)
        {
            DelEtabAutorise();
        }

        private void lstEtabs_MouseClick(object sender, MouseEventArgs e)
        {
            // Assumes each row has at least four columns: code in column 1, designation in column
            // 2, and a share flag in column 3, where only the text "1" checks chkShareCheques.
            if (lstEtabs.SelectedItems.Count == 0) return;
            txtEtabsCode.Text = lstEtabs.SelectedItems[0].SubItems[1].Text;
            txtEtabsDes.Text = lstEtabs.SelectedItems[0].SubItems[2].Text;
            chkShareCheques.Checked = lstEtabs.SelectedItems[0].SubItems[3].Text == "1";
        }

        private void txtEtabsCode_TextChanged(object sender, EventArgs e)
        {
            // Any edit enables the general save button and stops tmrValueChanged. The save
            // handlers start the timer again.
            btSaveConfigGeneral.Enabled = true;
            tmrValueChanged.Enabled = false;
        }

        private void btPing0_Click(object sender, EventArgs e)
        {
            Button bt = ((Button)sender);
            // The URL comes from the button's Tag, which txtServerFtp_TextChanged fills from the
            // matching server text box.
            PingUrl(bt.Tag.ToString());
        }

        private void txtServerFtp_TextChanged(object sender, EventArgs e)
        {
            TextBox txt = ((TextBox)sender);
            // One handler serves four text boxes and dispatches on the control name: Ftp1→btPing0,
            // Web1→btPing1, Ftp2→btPing2, Web2→btPing3. Any other name is ignored.
            switch (txt.Name)
            {
                case "txtServerFtp1":
                    btPing0.Tag = txtServerFtp1.Text;
                    break;
                case "txtServerWeb1":
                    btPing1.Tag = txtServerWeb1.Text;
                    break;
                case "txtServerFtp2":
                    btPing2.Tag = txtServerFtp2.Text;
                    break;
                case "txtServerWeb2":
                    btPing3.Tag = txtServerWeb2.Text;
                    break;
            }
        }

        #endregion

        #region MAJ SOLDES

        private void btMajSoldes_Click(object sender, EventArgs e)
        {
            float valCheque = 0f;
            float valPoint = 0f;
            // A failed parse leaves 0, so "abc" becomes 0. Parsing uses the current culture, so
            // under French settings "0,5" is read as one half but "0.5" fails and gives 0.
            float.TryParse(txtValCheque.Text, out valCheque);
            float.TryParse(txtValPoint.Text, out valPoint);
            // Passes null as the second argument, plus the reset flag and the session's open
            // connection.
            WO.MajSoldes(this, null, valCheque, valPoint, chkRazSolde.Checked, mySession.Cbdd.Connection);
        }

        #endregion

        #region BASE REG
        private void button1_Click(object sender, EventArgs e)
        {
            SaveConfigurationSystem();
        }

        #endregion

        #region POSTE
        private void cboPosteSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped during programmatic selection so the system configuration is reloaded only
            // on a user change.
            if (_no_event) return;
            DisplayConfigurationSystem();
        }
        #endregion

        private void chkTactile_CheckedChanged(object sender, EventArgs e)
        {
            pnlTactile.Visible = chkTactile.Checked;
        }

        #region ADOPTE UN ACCOMPAGNE
        private void chk_Ado_Actif_CheckedChanged(object sender, EventArgs e)
        {
            grpAdoAccomp.Visible = chk_Ado_Actif.Checked;
            // Initialisation runs only when the option is switched on; switching it off just hides
            // the group.
            if (chk_Ado_Actif.Checked) InitFidelisationAdoAccomp();
        }
        #endregion

        #region IMPRIMANTE
        private void lblScanner_Click(object sender, EventArgs e)
        {
            // The two scanner labels each route to their own target label: lblScannerGen here,
            // lblScannerSign below.
            GetScanner(lblScannerGen);
        }

        private void label152_Click(object sender, EventArgs e)
        {
            GetScanner(lblScannerSign);
        }

        private void txtPrinterCnil_Click(object sender, EventArgs e)
        {
            GetPrinter(txtPrinterCnil);
        }

        private void txtPrinterGen_Click(object sender, EventArgs e)
        {
            GetPrinter(txtPrinterGen);
        }

        #endregion

        #region CONFIG ADO ET ACCOMP
        private void btSaveAdoAccomp_Click(object sender, EventArgs e)
        {
            // Order matters for callers: the panel configuration is saved first, then the
            // authorised establishments, and only then is tmrValueChanged started again.
            SaveConfiguration(btSaveAdoAccomp, pnlAdoAccomp, "", "", true);
            SaveEtabsAutorises();
            tmrValueChanged.Enabled = true;
        }

        private void chkSetAdoAccomp_CheckedChanged(object sender, EventArgs e)
        {
            if (_no_event) return;
            // Writes the common parameter immediately as "1" or "0" rather than waiting for a save
            // button, then asks the user to reopen the settings window.
            mySession.ParamsCommuns.SetValueToParamCommun("aut_ado_accomp", chkSetAdoAccomp.Checked ? "1" : "0");
            ctlMessageBox.ShowMessage("Veuillez Fermer et ouvrir la fenêtres des paramètres...", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        private void chkParrain_CheckedChanged(object sender, EventArgs e)
        {
            grpParrain.Visible = chkParrain.Checked;
        }

        #region IMPORTATION

        private void btImportPhotos_Click(object sender, EventArgs e)
        {
            ImportPhotos();
        }

        /// <summary>
        /// Reads every client id and imports each one's photo. The wait form is hidden on both
        /// success and error. A null row set is turned into an exception so the user sees the "no
        /// client" message. An exception for one client stops the loop, and photos already written
        /// stay in the database.
        /// </summary>
        private void ImportPhotos()
        {
            FrmWorking frwo = new FrmWorking(this.ParentForm);
            frwo.Afficher("Importation en cours");
            try
            {
                string req = "SELECT id_cli FROM Clients";
                DataRowCollection drc = mySession.Cbdd.GetDataRows(req);
                if (drc == null) throw new Exception("Aucun client n'a été trouvé !");
                foreach (DataRow dr in drc)
                {
                    ImportPhotoCli(dr["id_cli"].ToString());
                }
                frwo.Cacher();
                ctlMessageBox.ShowMessage("Les photos ont été importées.", "Importation", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                frwo.Cacher();
                ctlMessageBox.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(ex),
                "Attention", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
           
        }

        /// <summary>
        /// Looks for StartupPath\photos\{_id_etab}_{IdCli}.jpg; for example, establishment 3 and
        /// client 42 give photos\3_42.jpg. It returns quietly if the file is missing, the id is not
        /// numeric, the client row is not found, or the client already has a photo, so an existing
        /// photo is never overwritten.
        /// </summary>
        private void ImportPhotoCli(string IdCli)
        {
            try
            {
                string path = Application.StartupPath + @"\photos\";
                string photo = path + _id_etab +"_"+ IdCli + ".jpg";
                if (!File.Exists(photo)) return;
                long idCli;
                // The numeric parse guarantees the id concatenated into the SELECT below is a
                // number.
                if (!long.TryParse(IdCli, out idCli)) return;
                using (Image img1 = System.Drawing.Image.FromFile(photo))
                using (var ms = new System.IO.MemoryStream())
                {
                    // The file is re-encoded as JPEG into a byte array, which is what gets stored
                    // in photo_cli.
                    img1.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                    byte[] img = ms.ToArray();
                    string req = "SELECT photo_cli FROM Clients WHERE id_cli = " + idCli.ToString();
                    DataRow dr = mySession.Cbdd.GetDataRow(req);
                    if (dr == null) return;
                    if (dr[0] != DBNull.Value)
                        return;
                    req = "UPDATE Clients SET photo_cli = @photo_cli WHERE id_cli = @id_cli";
                    using (var cmd = new System.Data.SqlClient.SqlCommand())
                    {
                        cmd.CommandText = req;
                        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@photo_cli", img));
                        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id_cli", idCli));
                        mySession.Cbdd.ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                // The new exception carries the caught exception's message and its inner
                // exception, not the caught exception itself.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        #endregion

        #region SMS
        private void btSendSmsFid_Click(object sender, EventArgs e)
        {
            SendSmsFid();
        }

        private void chkSMSOptionFid_CheckedChanged(object sender, EventArgs e)
        {
            CheckSmsFidActive();
        }
        #endregion

        #region INSCRIPTION WEB
        private void chkInscriptionWeb_CheckedChanged(object sender, EventArgs e)
        {
            pnlWeb.Visible = chkInscriptionWeb.Checked;
            // The panel shows on check. InscriptionWeb_Submit is raised only when the box becomes
            // checked and a handler is attached.
            if (chkInscriptionWeb.Checked && InscriptionWeb_Submit != null)
            {
                InscriptionWeb_Submit(this, new EventArgs());
            }
        }
        #endregion

        #region EMAIL
        private void udNbJoursAnniv_ValueChanged(object sender, EventArgs e)
        {
            // Any change to the birthday-days value marks the SMS settings as unsaved.
            btSaveSms.Enabled = true;
        }

        #endregion

        #region SMS
        private void btDeletePoste_Click(object sender, EventArgs e)
        {
            DeleteConfForPoste();
        }


        private void cboTypeFidelSms_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped during programmatic filling; otherwise marks the SMS settings dirty and
            // redisplays them for the sender control.
            if (_no_event) return;
            btSaveSms.Enabled = true;
            DisplayConfigSms((Control)sender);
        }

        private void chkFidelSms_CheckedChanged(object sender, EventArgs e)
        {
            if (_no_event) return;
            btSaveSms.Enabled = true;
            // Reads chkFidelSmsAll: when all types are chosen, the per-type combo is disabled.
            cboTypeFidelSms.Enabled = !chkFidelSmsAll.Checked;
            DisplayConfigSms((Control)sender);
        }

        private void chkStopSms_CheckedChanged(object sender, EventArgs e)
        {
            txtStopSms.Enabled = chkStopSms.Checked;
        }
        #endregion

        private void udAppClose_ValueChanged(object sender, EventArgs e)
        {
            // Same dirty pattern as txtEtabsCode_TextChanged: enable the general save button and
            // stop tmrValueChanged.
            btSaveConfigGeneral.Enabled = true;
            tmrValueChanged.Enabled = false;
        }

        private void btRestoreFTP_Click(object sender, EventArgs e)
        {
            RestoreDataBase(true);
        }

        private void btSupHis_Click(object sender, EventArgs e)
        {
            SupHistoriques();
        }

        private void GetDateSupHis()
        {
            // Default cutoff is 1 January two years before the current year; in year Y it is 1
            // January of Y−2.
            dtpSupHis.Value = new DateTime(DateTime.Now.Year - 2, 1, 1);
        }

        /// <summary>
        /// After a Yes confirmation, seven tables are purged in a fixed order with the same cutoff.
        /// Each delete is its own command, so a failure partway leaves the earlier tables already
        /// purged. The cursor is reset on both paths.
        /// </summary>
        private void SupHistoriques()
        {
            try
            {
                if (ctlMessageBox.ShowMessage("Voulez-vous supprimer mes historique avant le "+dtpSupHis.Value.ToShortDateString(), "Attention",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                this.Cursor = Cursors.WaitCursor;
                string req = "DELETE FROM Historique WHERE Date_his < @date";
                ExecuteDeleteHistorique(req);
                req = "DELETE FROM HistoriqueAutrePv WHERE date_hap < @date";
                ExecuteDeleteHistorique(req);
                req = "DELETE FROM Campagnes WHERE Date_camp < @date";
                ExecuteDeleteHistorique(req);
                req = "DELETE FROM CampagneWebRetours WHERE [Date] < @date";
                ExecuteDeleteHistorique(req);
                req = "DELETE FROM cheques WHERE date_chq < @date";
                ExecuteDeleteHistorique(req);
                req = "DELETE FROM ChequesAutreEtab WHERE Date_cae < @date";
                ExecuteDeleteHistorique(req);
                req = "DELETE FROM MessageToWo WHERE [Date] < @date";
                ExecuteDeleteHistorique(req);
                
                this.Cursor = Cursors.Default;
                ctlMessageBox.ShowMessage("Suppression des historiques effectués.", 
                    "Historiques", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }catch(Exception ex)
            {
                this.Cursor = Cursors.Default;
                ctlMessageBox.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(ex),
                    "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ExecuteDeleteHistorique(string req)
        {
            using (var cmd = new System.Data.SqlClient.SqlCommand())
            {
                cmd.CommandText = req;
                // Only the date part is bound, so the time of day on the picker is ignored. A
                // cutoff of 1 March at 14:00 removes rows dated before midnight of 1 March and
                // keeps those of 1 March itself.
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@date", dtpSupHis.Value.Date));
                mySession.Cbdd.ExecuteCommand(cmd);
            }
        }

        private void btSupHisHelp_Click(object sender, EventArgs e)
        {
            // Shows the oldest Historique date so the user can choose a cutoff; no row gives a
            // warning instead.
            string req = "Select TOP 1 Date_his from Historique ORDER BY Date_his";
            DataRow dr = mySession.Cbdd.GetDataRow(req);
            if (dr == null)
            {
                ctlMessageBox.ShowMessage("Aucun historique n'a été enregistré.", "Attention",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ctlMessageBox.ShowMessage("Date du premier historique : " + dr[0].ToString(), "Historique", MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        private void rdbPosteAlone_MouseUp(object sender, MouseEventArgs e)
        {
            // Refreshes the local SQL Server button state whenever the standalone-station option
            // is released.
            SetStatusButtonSqlServerLocal();
        }

        private void btStopServiceSql_Click(object sender, EventArgs e)
        {

            try
            {
                // The service of the instance named in the box is stopped. The cursor is reset on
                // both the success and the error path.
                string name = "MSSQL$" + txtServiceSqlServerName.Text;
                ServiceSqlServer ss = new ServiceSqlServer(name);
                this.Cursor = Cursors.WaitCursor;
                ss.StopSqlService();
                btStopServiceSql.Enabled = false;
                SetStatusButtonSqlServerLocal();
                this.Cursor = Cursors.Default;
            }
            catch(Exception ex)
            {
                this.Cursor = Cursors.Default;
                ctlMessageBox.ShowMessage("Erreur :" + mySession.Error.GetFullErrorMessage(ex),
                    "ERREUR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
        }

        private void txtServiceSqlServerName_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// For each group of clients sharing nom_cli and prenom_cli, the highest id_cli is kept and
        /// the others are deleted. With ids 5, 9 and 12 of the same name, tab1 matches only 12 (the
        /// group's MAX) and tab2 yields 5 and 9, which are deleted. Null names never compare equal,
        /// so they are never treated as duplicates.
        /// </summary>
        private void DeleteDoublons()
        {
            if (ctlMessageBox.ShowMessage("Voulez-vous supprimer les doublons ?", "Attention", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes) return;

            string req = @"DELETE FROM clients " + Environment.NewLine +
                        @"WHERE id_cli IN " + Environment.NewLine +
                        @"(SELECT tab2.id_cli " + Environment.NewLine +
                        @"FROM clients tab1, clients tab2 " + Environment.NewLine +
	                    @"WHERE tab1.nom_cli= tab2.nom_cli AND tab1.prenom_cli = tab2.prenom_cli " + Environment.NewLine +
                        @"AND tab1.id_cli<> tab2.id_cli " + Environment.NewLine +
                        @"AND tab1.id_cli= (SELECT MAX(id_cli) FROM clients tab " + Environment.NewLine +
                        @"WHERE tab.nom_cli= tab1.nom_cli AND tab.prenom_cli = tab1.prenom_cli))";
            // The count shown to the user is the value returned by ExecuteNonQuery for this
            // delete.
            int rec = mySession.Cbdd.ExecuteNonQuery(req);
            ctlMessageBox.ShowMessage("La suppression des doublons a été effectuée. " + Environment.NewLine +
                rec.ToString() + " fiches clients ont été supprimées.", "Doublons", 
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btDelDoublons_Click(object sender, EventArgs e)
        {
            DeleteDoublons();
        }

        private void btSaveTactile_Click(object sender, EventArgs e)
        {
            // The two registry switches are applied before the tactile tab configuration is saved
            // under the cboConfigTactile name.
            RegEdit.EnableTactileSwip(chkEnableSwipScreen.Checked);
            RegEdit.EnableOneDrive(chkEnableOneDrive.Checked);
            SaveConfiguration(btSaveTactile, tabPageTactile, cboConfigTactile.Text, "", true);
        }

        private void chkPhoto_CheckedChanged(object sender, MouseEventArgs e)
        {
            // The photo CNIL option is visible only while photo capture is checked.
            chkPhotoCNIL.Visible = chkPhoto.Checked;
        }

        #endregion 

        private void ctlAskIp_SetIp(object sender, ControleAskIp.IpServerArgs e)
        {
            // A null argument is ignored. Otherwise the new SQL Server IP is applied, the user is
            // told, and ExitApplication_Submit is raised so the application closes.
            if (e != null)
            {
                ctlAskIp.ChangeIpSqlServer(e);
                ctlMessageBox.ShowMessage("L'application doit se fermer pour prendre en compte les modifications.", "Attention",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                ExitApplication_Submit(this, new EventArgs());
            }
        }

        private void chkSwipScreen_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the swipe setting to the registry as soon as the box changes;
            // btSaveTactile_Click applies it again on save.
            if (chkEnableSwipScreen.Checked)
                RegEdit.EnableTactileSwip(true);
            else RegEdit.EnableTactileSwip(false);
        }

        private void chkEnableOneDrive_CheckedChanged(object sender, EventArgs e)
        {
            // Same immediate registry write as the swipe setting, driven by chkEnableOneDrive.
            if (chkEnableOneDrive.Checked)
                RegEdit.EnableOneDrive(true);
            else RegEdit.EnableOneDrive(false);
        }

        private void chkEnableKeyboard_CheckedChanged(object sender, EventArgs e)
        {
            // Turns the Windows virtual keyboard on or off at once, following the box state.
            if (chkEnableKeyboard.Checked)
                mySession.Common.ActivateClavierVirtuelWindows(OpenClavierVirtuel.Yes);
            else mySession.Common.ActivateClavierVirtuelWindows(OpenClavierVirtuel.No);
        }

        private void btDelRegistre_Click(object sender, EventArgs e)
        {
            // The registry key is deleted only after a Yes answer, followed by a confirmation
            // message.
            if (ctlMessageBox.ShowMessage("Voulez-vous réinitialiser la bases de registres ?", "ATTENTION",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            mySession.RegEdit.DeleteKey("WeaponOffice");
            ctlMessageBox.ShowMessage("Bases de registre réinitialisée.", "ATTENTION", MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        private void btSaveFicheClient_Click(object sender, EventArgs e)
        {
            // Saves the customer-card panel, then starts tmrValueChanged again, like the other
            // save handlers.
            SaveConfiguration(btSaveFicheClient, pnlFicheClient,"","",true);
            tmrValueChanged.Enabled = true;
        }

        private void chkFcComments_Click(object sender, EventArgs e)
        {
            // Any click on the comments box marks the customer card as unsaved, even if the state
            // ends up unchanged.
            btSaveFicheClient.Enabled = true;
        }

        private void chkCollectData_CheckedChanged(object sender, EventArgs e)
        {
            DisplayCollecteDonnées();
        }

        private void lblTitreCnil_Click(object sender, EventArgs e)
        {
            rtbCnil.Rtf = GetTicketsText(TypeTicket.Cnil, rtbCnil.Rtf);
        }

        private void chkPosteCaisse_CheckedChanged(object sender, EventArgs e)
        {
            // Any change to the till-station box re-runs the customer-card till initialisation.
            InitFicheClientCaisse();
        }

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only when called from Dispose(); the
            // base class is called in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
