/*
 * A Windows Forms user control that edits shared settings and pushes them to the database through
 * mySession.Cbdd. It covers loyalty ("fidélisation") types, user accounts and their rights
 * checkboxes, mail templates fetched over HTTP, and SQL Server backup and restore, locally or over
 * FTP. Most write paths build a SQL string, run it locally, then hand the same text to
 * SendConfigToPeer, sometimes collected first in _STR_SQL. _conf_table_name, _client_table_name
 * and _id_etab are read by the queries and downloads, so they must hold usable values before those
 * methods run. A successful restore raises ExitApplication_Submit so the host can shut down.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.IO;
using System.ServiceProcess;
using System.Net;
using System.Net.NetworkInformation;
using System.Drawing.Design;
using System.ComponentModel;
using BeltaRo;
using ControleMessageBox;
using System.Web;
using System.Drawing;
using TypeTicket = BeltaRo.Fidelite.TypeTicket;

namespace ControleConfigWO
{
    public partial class ControleConfigWO : UserControl
    {
        public enum FromApplication { BackOffice, WeaponOffice, WOCAISSE }
        public delegate void ExitApplicationHandler(object sender, EventArgs e);
        public delegate void InscriptionWebHandler(object sender, EventArgs e);
        private const string _TICKET_INIT = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\fs28 [@cadeau@]\par}";
        /// <summary>
        /// Buffer of SQL statements executed locally and later forwarded as one batch to
        /// SendConfigToPeer. SaveNewTypeFidel and DeleteTypeFidel overwrite or reset it, but
        /// SaveConfigUtilisateurs only appends, so whoever calls that method must clear it first.
        /// </summary>
        private string _STR_SQL = "";

        /// <summary>
        /// One message box instance is reused for every prompt, confirmation and error shown by
        /// this control.
        /// </summary>
        private ControleMessageBox.ControleMessageBox ctlMessageBox = new ControleMessageBox.ControleMessageBox();
        /// <summary>
        /// Raised only at the end of a successful RestoreDataBase, after settings are saved, so the
        /// host can close the program.
        /// </summary>
        public event ExitApplicationHandler ExitApplication_Submit;
        public event InscriptionWebHandler InscriptionWeb_Submit = null;
        private string _data_base_name = "";
        private string _conf_table_name = "";
        /// <summary>
        /// Client table name, written in square brackets in DeleteTypeFidel's queries.
        /// </summary>
        private string _client_table_name = "";
        private string _connection_string = "";
        /// <summary>
        /// Establishment id: InitTabmails puts it in the mail list query string, and GetBackupFtp
        /// parses it as an integer, so it must be numeric there.
        /// </summary>
        private string _id_etab = "";
        private string _etablissement = "";
        private string _type_fidel = "";
        private FromApplication _application_source = FromApplication.BackOffice;
        private bool _save_config_enabled = true;
        bool _no_event = false;

        public bool _restart = false;

        SqlConnection _conn = null;

        private System.ComponentModel.IContainer components = null;

        public ControleConfigWO()
        {
            InitializeComponent();
        }

        private void ControleConfigWO_Load(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Layout and visibility set-up that has to run after the designer has sized the panels,
        /// because it centres pnlNewUtilisateur from current sizes. Example: a 600-wide container
        /// with a 300-wide panel gives Left = (600 - 300) / 2 = 150.
        /// </summary>
        public void InitControl()
        {

            panelAvecPalier.Location = new System.Drawing.Point(12, 90);
            // Both loyalty panels share one position and only one is shown at a time, chosen by
            // the radio buttons in DisplayFidelite.
            panelSansPalier.Location = panelAvecPalier.Location;
            
            pnlNewUtilisateur.Left = (pnlConfigUtilisateurs.Width - pnlNewUtilisateur.Width) / 2;
            pnlNewUtilisateur.Top = (pnlConfigUtilisateurs.Height - pnlNewUtilisateur.Height) / 2;
            
            //Perso Ref Client
            lblChampAssocie.Visible = lstChampsAssocies.Visible = (BeltaRo.mySession.Cbdd.GetColumnDefinition("Clients", "perso_0_cli") != null);
            pnlTactile.Visible = false; //Pas besoin du tactile en WO.
            grpAdoAccomp.Visible = false; //pas besoin detecter l'Ado Accompagna
            // Panneau de fidélisation sur les parrains.
            grpParrinageValCheque.Location = grpFidelPassage.Location;
            // The sponsor cheque group is stacked exactly over the passage group, so the two take
            // turns in the same space.
            grpParrinageValCheque.Size = grpFidelPassage.Size;
            txtStopSms.Enabled = false;
            // The tab is removed when aut_ado_accomp is missing (default "") or "0"; any other
            // value keeps it.
            if (BeltaRo.mySession.ParamsCommuns.GetValueFromParamCommun("aut_ado_accomp", "") == "" || BeltaRo.mySession.ParamsCommuns.GetValueFromParamCommun("aut_ado_accomp", "") == "0")
                (tabControlConfig).TabPages.Remove(tabPageAdoAccomp);
            GetDateSupHis();
        }
        
        /// <summary>
        /// Marks every client row with need_sync_cli = 1, reloads local settings, then asks the
        /// session to synchronise. Failures are shown in a message and never rethrown.
        /// </summary>
        private void UpDateClientsTable()
        {
            try
            {
                BeltaRo.mySession.Cbdd.ExecuteNonQuery("UPDATE clients SET need_sync_cli=1;");
                BeltaRo.mySession.Conf.GetLocalSettingsFromTable("");
                BeltaRo.mySession.Common.NeedSynchronise();
                ctlMessageBox.ShowMessage("La mise à jour a bien été effectuée.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur UpDateClientsTable : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #region Sauvegarde Restauration Base telroNor

        /// <summary>
        /// Toggles between "working" and "idle" UI: the bar is reset to 0 both ways, and the backup
        /// and restore buttons are hidden while it shows so no second operation can start.
        /// </summary>
        private void SetProgressBar(bool Visible)
        {
            prgbBackupBdd.Value = 0;
            prgbBackupBdd.Visible = Visible;
            btBackup.Visible = !Visible;
            btRestoreLocal.Visible = !Visible;
            btRestoreFTP.Visible = !Visible;
            // Forces a repaint now, because the backup or restore that follows blocks the UI
            // thread.
            this.Refresh();
        }

        /// <summary>
        /// Asks for confirmation, then runs a SQL Server backup with credentials read from local
        /// settings, and reports the result. Unlike RestoreDataBase, it passes null instead of the
        /// progress bar as the last argument.
        /// </summary>
        private void SaveDataBase()
        {
            if (ctlMessageBox.ShowMessage("Voulez-vous sauvegarder la base de données ?", "Sauvegarde des données", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            SetProgressBar(true);
            this.Cursor = Cursors.WaitCursor;
            // "sa" is the fallback login when the local setting SqlUser is absent.
            string SqlUser = BeltaRo.mySession.Conf.LocalSettings.GetParameter("SqlUser", "sa");
            string SqlPwd = BeltaRo.mySession.Conf.LocalSettings.GetParameter("SqlPwd", "SQL_PASSWORD_PLACEHOLDER");
            if (!SqlServerUtilities.BackupBdd(CBDD.SqlBaseTelronor, SqlUser, SqlPwd, null))
                ctlMessageBox.ShowMessage("La sauvegarde de vos données n'a pas pu être effectuée.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                ctlMessageBox.ShowMessage("La sauvegarde de la base de données s'est bien effectuée", "Fin de sauvegarde", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Cursor and progress bar are restored only after the result message is closed.
            this.Cursor = Cursors.Default;
            SetProgressBar(false);
        }

        /// <summary>
        /// Downloads the establishment's backup file from the FTP server into the program's startup
        /// folder and returns its full path, or "" on any failure after showing the error. The file
        /// name is the id padded to five digits, e.g. _id_etab "42" gives "00042.bak".
        /// </summary>
        private string GetBackupFtp()
        {
            this.Cursor = Cursors.WaitCursor;
            BeltaRo.FrmWorking fw = new BeltaRo.FrmWorking(this.ParentForm);
            //Affichage du message de wait
            this.Enabled = false;
            string FileName = "";
            try
            {
                fw.Afficher("Récupération Backup...");
                FTPUtilities Ftp = new FTPUtilities(FTPUtilities.FtpIpFileServer, FTPUtilities.FtpUser, FTPUtilities.FtpPwd, false);
                FileName = int.Parse(_id_etab).ToString("00000") + ".bak";
                string FileFullName = System.Windows.Forms.Application.StartupPath + "\\" + FileName;
                string FileDir = Names.BackupDir + "/" + BeltaRo.Names.BackupDirEtabs;
                // Any older local copy is deleted first, so a failed download cannot leave a stale
                // file that looks valid.
                if (File.Exists(FileFullName))
                    File.Delete(FileFullName);
                // A reported size of 0 is treated as "no backup available" and ends in the catch
                // block, returning "".
                if (Ftp.GetFileSize(FileName, FileDir) == 0)
                    throw new Exception("GetBackupFtp : Erreur GETSIZE : Backup indisponible");
                if (!Ftp.Download(Application.StartupPath, FileName, FileDir))
                    throw new Exception("GetBackupFtp : Erreur FTP");
                this.Enabled = true;
                fw.Cacher();
                this.Cursor = Cursors.Default;
                return FileFullName;
            }
            catch (Exception Ex)
            {
                this.Enabled = true;
                fw.Cacher();
                this.Cursor = Cursors.Default;
                ctlMessageBox.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return "";
            }
        }

        /// <summary>
        /// Restores the database either from a file picked in a dialog or from the FTP backup.
        /// Returns true only when the restore succeeded; cancelling, a failed download or an
        /// exception returns false.
        /// </summary>
        private bool RestoreDataBase(bool RestoreFTP = false)
        {
                try
                {
                    // The dialog opens in the SQL Server instance's backup folder, which is also
                    // where the fixed-name copy is placed.
                    string UploadDirectory = BeltaRo.mySession.Cbdd.SqlServerDirectory + "\\backup";
                    string Src = "";
                    if (!RestoreFTP)
                    {
                        dlgFile.InitialDirectory = UploadDirectory;
                        dlgFile.Title = "Restauration BDD";
                        dlgFile.DefaultExt = ".bak";
                        dlgFile.Filter = "Backup Files(*.bak)|*.bak|All files (*.*)|*.*";
                        dlgFile.FileName = "WeaponOffice.bak";
                        if (dlgFile.ShowDialog() != DialogResult.OK)
                            return false;
                        Src = dlgFile.FileName;
                    }
                    else
                    {
                        if (ctlMessageBox.ShowMessage("Voulez-vous restaurer la base de données ?", "Restauration des données", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            return false;
                        Src = GetBackupFtp();
                        // GetBackupFtp returns "" on failure and has already shown its own error,
                        // so this path just stops.
                        if (Src == "")
                            return false;
                    }
                    // The restore always reads a fixed-name file in the backup folder, so the
                    // chosen source is copied there first.
                    string Bdd = UploadDirectory + "\\telroNor.bak";
                    FileInfo FileSrc = new FileInfo(Src);
                    // Case-insensitive comparison of Windows paths; if the user picked that same
                    // file, it is neither deleted nor copied onto itself, which would otherwise
                    // destroy the source.
                    if (FileSrc.FullName.ToUpper() != Bdd.ToUpper())
                    {
                        if (File.Exists(Bdd))
                            File.Delete(Bdd);
                        File.Copy(Src, Bdd);
                    }

                    SetProgressBar(true);
                    this.Cursor = Cursors.WaitCursor;
                    string SqlUser = BeltaRo.mySession.Conf.LocalSettings.GetParameter("SqlUser", "sa");
                    string SqlPwd = BeltaRo.mySession.Conf.LocalSettings.GetParameter("SqlPwd", "SQL_PASSWORD_PLACEHOLDER");
                    this.Cursor = Cursors.Default;
                    // Unlike SaveDataBase, this call receives the progress bar.
                    bool Ok = SqlServerUtilities.RestoreBdd(CBDD.SqlBaseTelronor, SqlUser, SqlPwd, prgbBackupBdd);
                    SetProgressBar(false);

                    if (!Ok)
                    {
                        ctlMessageBox.ShowMessage("La restauration de vos données n'a pas pu être effectuée.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    ctlMessageBox.ShowMessage("La restauration de la base de données s'est bien effectuée." + Environment.NewLine + "Le programme va se fermer.", "Fin de sauvegarde", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    mySession.Conf.LocalSettings.SetParameter("maj_wo", "0.0.0.0");
                    mySession.Conf.SaveLocalSettingsInTable();
                    // Null when no handler is attached; the method still returns true in that
                    // case.
                    if (ExitApplication_Submit!=null)
                    {
                        ExitApplication_Submit(this, new EventArgs());
                    }
                    return true;

                }
                catch (Exception Ex)
                {
                    ctlMessageBox.ShowMessage("Erreur : " + BeltaRo.mySession.Error.GetFullErrorMessage(Ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
        }

        #endregion

        #region TabMails
        /// <summary>
        /// Extracts the text between &lt;title...&gt; and &lt;/title&gt; using a lookbehind and
        /// lookahead, ignoring case, and trims it. Example: "&lt;html&gt;&lt;title&gt; Fête
        /// &lt;/title&gt;" gives "Fête". No match yields "".
        /// </summary>
        private string FetchTitleFromHTML(string sHtml)
        {
            sHtml = sHtml.Replace("<TITLE>", "<title>");
            // Both quantifiers are greedy, so with several closing title tags the match runs to
            // the last one.
            string pattern = @"(?<=<title.*>)([\s\S]*)(?=</title>)";
            Regex reg = new Regex(pattern, RegexOptions.IgnoreCase);
            return reg.Match(sHtml).Value.Trim();
        }
        /// <summary>
        /// Synchronous download; any network exception propagates to the caller, which InitTabmails
        /// catches in its inner try.
        /// </summary>
        private string FetchHTML(string sUrl)
        {
            WebClient myWebClient = new System.Net.WebClient();
            return myWebClient.DownloadString(sUrl);
        }

        /// <summary>
        /// Applies a saved mail option to a checkbox and combo. When the option value is "1", it
        /// ticks the box, enables the combo and selects the item whose Key equals the saved
        /// template name. Any other value leaves both controls as they were, and a saved name that
        /// matches no item leaves the selection unchanged.
        /// </summary>
        private void GetModeleMail(string Option, string Modele, ComboBox Cbo, CheckBox Chk)
        {
            string Mail = mySession.ParamsCommuns.GetValueFromParamCommun(Option, "");
            Cbo.DisplayMember = "Value";
            Cbo.ValueMember = "Key";
            if (Mail == "1")
            {
                Chk.Checked = true;
                Cbo.Enabled = true;
                Mail = mySession.ParamsCommuns.GetValueFromParamCommun(Modele, "");
                if (Mail != "")
                {
                    // Items must be KeyValuePair<string, string>, as InitTabmails adds them; any
                    // other item type makes the cast throw.
                    for (int i=0; i<Cbo.Items.Count; i++)
                    {
                        if (((KeyValuePair<string, string>)Cbo.Items[i]).Key == Mail)
                        {
                            Cbo.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region TabUtilitaires
        /// <summary>
        /// When the local setting is_client is "1", local backup and local restore are disabled;
        /// FTP restore is not touched here.
        /// </summary>
        private void InitTabUtilitaires()
        {
            bool IsClient = (mySession.Conf.LocalSettings.GetParameter("is_client", "") == "1");
            btBackup.Enabled = !IsClient;
            btRestoreLocal.Enabled = !IsClient;

            txtValCheque.Text = mySession.ParamsCommuns.GetValueFromParamCommun("fidel_valeur_cheque", "");
            txtValPoint.Text = WO.SetDecimalSeparator(mySession.ParamsCommuns.GetValueFromParamCommun("fidel_pts_vers_euros_pts", ""));
        }

        #endregion

        #region TabmailsPrivate
        /// <summary>
        /// Rebuilds the four mail template combos from the web server's list, then re-applies the
        /// saved choices. A network failure shows one message but still runs the GetModeleMail
        /// calls on whatever the combos hold. The cursor is reset in finally on every path.
        /// </summary>
        private void InitTabmails()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                comboModeleMailAnniv.Items.Clear();
                comboModeleMailFete.Items.Clear();
                comboModeleMailNouvelleFiche.Items.Clear();
                comboModeleMailFidelite.Items.Clear();

                try
                {
                    // The server answers with template file names, one per line, for this
                    // establishment id.
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://" + WEBUtilities.IPServeurWeb + "/list_mails.php?id=" + _id_etab);
                    HttpWebResponse webResponse = (HttpWebResponse)req.GetResponse();
                    string[] ListMails = new StreamReader(webResponse.GetResponseStream()).ReadToEnd().Split('\n');
                    webResponse.Close();

                    foreach (string Mail in ListMails)
                    {
                        // Only non-empty names ending in ".html" (any case) are kept; each one
                        // costs a separate HTTP request to read its title.
                        if ((Mail.Length > 0) && (Mail.ToLower().EndsWith(".html")))
                        {
                            // The title is HTML-decoded for display, e.g. "F&ecirc;te" becomes
                            // "Fête"; the file name stays the key.
                            string Titre = System.Web.HttpUtility.HtmlDecode(FetchTitleFromHTML(FetchHTML("http://" + WEBUtilities.IPServeurWeb + "/womails/" + Mail)));
                            comboModeleMailAnniv.Items.Add(new KeyValuePair<string, string>(Mail, Titre));
                            comboModeleMailFete.Items.Add(new KeyValuePair<string, string>(Mail, Titre));
                            comboModeleMailNouvelleFiche.Items.Add(new KeyValuePair<string, string>(Mail, Titre));
                            comboModeleMailFidelite.Items.Add(new KeyValuePair<string, string>(Mail, Titre));
                        }
                    }
                }
                catch
                {
                    ctlMessageBox.ShowMessage("Impossible de joindre le serveur WeaponOffice. Vérifiez votre connexion.", "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Saved selections are applied only after the combos are filled, because
                // GetModeleMail searches the existing items.
                GetModeleMail("mail_option_anniversaire", "mail_option_anniversaire_modele", comboModeleMailAnniv, chkMailOptionAnniv);
                GetModeleMail("mail_option_fete", "mail_option_fete_modele", comboModeleMailFete, chkMailOptionFete);
                GetModeleMail("mail_option_nouvelle_fiche", "mail_option_nouvelle_fiche_modele", comboModeleMailNouvelleFiche, chkMailNouvelleFiche);
                GetModeleMail("mail_option_fidelite", "mail_option_fidelite_modele", comboModeleMailFidelite, chkMailOptionFidelite);
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur InitTabmails : " + BeltaRo.mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region TabUtilisateurs
        /// <summary>
        /// Reuses the shared pnlNewUtilisateur panel in password mode. Tag "PWD" marks that mode,
        /// and PasswordChar '\0' means no masking character, so the new password is shown as typed.
        /// </summary>
        private void ChangePwdUtilisateur(string username)
        {
            pnlNewUtilisateur.Visible = true;
            txtNewUtilisateur.Text = "";
            txtNewUtilisateur.Tag = "PWD";
            lblNewUtilisateur.Text = "Nouveau mot de passe";
            txtNewUtilisateur.PasswordChar = '\0';
            txtNewUtilisateur.Focus();
        }

        /// <summary>
        /// Stores the GenerateMD5 result of the new password for the user selected in cmbUserNames.
        /// A blank name returns silently, and the panel is hidden only when the update and
        /// forwarding succeed.
        /// </summary>
        private void SaveUtilisateurPwd(string Pwd)
        {
            try
            {
                string username = cmbUserNames.Text;
                if (username.Trim() == "")
                    return;
                string strpwd = mySession.Crypt.GenerateMD5(Pwd);
                // The name comparison is case-insensitive because both the column and the quoted
                // literal are uppercased, e.g. 'Marie' becomes 'MARIE' against UPPER(nom_user).
                string strSQL = "UPDATE utilisateurs SET pass_user = " + mySession.Cbdd.SqlText(strpwd) + " WHERE UPPER (nom_user) = " + mySession.Cbdd.SqlText(username).ToUpper();
                mySession.Cbdd.ExecuteNonQuery(strSQL);
                ctlMessageBox.ShowMessage("Le mot de passe pour l'utilisateur '" + username + "' a été modifié.", "Enregistrement", MessageBoxButtons.OK, MessageBoxIcon.Information);
                SendConfigToPeer(strSQL, true);
                pnlNewUtilisateur.Visible = false;
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur SaveUtilisateurNew : " + mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Deletes a user after confirmation, forwards the statement, then reloads the user list.
        /// Only an explicit No cancels; any other dialog result goes ahead.
        /// </summary>
        private void DeleteUtilisateur(string username)
        {
            try
            {
                if (username.Trim() == "")
                    return;
                if (ctlMessageBox.ShowMessage("Voulez-vous supprimer l'utilisateur '" + username + "' ?", "Suppression", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                string strSQL = "DELETE FROM utilisateurs WHERE UPPER (nom_user) = " + mySession.Cbdd.SqlText(username).ToUpper();
                mySession.Cbdd.ExecuteNonQuery(strSQL);
                ctlMessageBox.ShowMessage("L'utilisateur '" + username + "' a été supprimé.", "Suppression", MessageBoxButtons.OK, MessageBoxIcon.Information);
                SendConfigToPeer(strSQL, true);
                InitTabUtilisateurs();
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur DeleteUtilisateur : " + mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Adds a cashier user (mode_caissier = 1) whose initial password is the GenerateMD5 result
        /// of the user name itself. Names are checked for duplicates case-insensitively before
        /// inserting.
        /// </summary>
        private void SaveUtilisateurNew(string user)
        {
            try
            {
                // Computed in advance for the fallback insert: with a last id of 7 the new id is
                // 8.
                string index = (mySession.Cbdd.GetLastId("utilisateurs", "id_user") + 1).ToString();
                string strpwd = mySession.Crypt.GenerateMD5(user);
                string strSQL = "SELECT nom_user FROM utilisateurs WHERE UPPER (nom_user) = " + mySession.Cbdd.SqlText(user).ToUpper();
                // Ajout du test d'existance de l'utilisateur pour éviter les doublons.
                if (mySession.Cbdd.ExistRow(strSQL))
                {
                    ctlMessageBox.ShowMessage("Il existe déjà un utilisateur avec ce nom.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    // The insert first omits id_user; if that statement throws, it is retried with
                    // the explicit id computed above.
                    try
                    {
                        strSQL = "INSERT INTO utilisateurs (nom_user, mode_caissier, pass_user) VALUES (" + mySession.Cbdd.SqlText(user) + ", 1, " + mySession.Cbdd.SqlText(strpwd) + ")";
                        mySession.Cbdd.ExecuteNonQuery(strSQL);
                    }
                    catch
                    {
                        strSQL = "INSERT INTO utilisateurs (id_user, nom_user, mode_caissier, pass_user) VALUES (" + index + ", " + mySession.Cbdd.SqlText(user) + ", 1, " + mySession.Cbdd.SqlText(strpwd) + ")";
                        mySession.Cbdd.ExecuteNonQuery(strSQL);        
                    }
                    ctlMessageBox.ShowMessage("L'utilisateur '" + user + "' a été ajouté.", "Enregistrement", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // strSQL holds whichever insert succeeded, so the peer receives the same form
                    // that worked locally.
                    SendConfigToPeer(strSQL, true);
                    pnlNewUtilisateur.Visible = false;
                    InitTabUtilisateurs();

                }
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur SaveUtilisateurNew : " + mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Resets the user editor to "no user selected": add icon, not a cashier, no password
        /// button, then re-applies role visibility.
        /// </summary>
        private void ClearControlsUtilisateur()
        {
            cmbUserNames.SelectedIndex = -1;
            btAddUser.Image = global::ControleConfigWO.Properties.Resources.add3;
            chkCompteCaissier.Checked = false;
            btPwdUtilisateur.Visible = false;
            InitRoleUtilisateur();
        }

        /// <summary>
        /// Cashier accounts hide the rights panel and show the cashier picture instead, at a fixed
        /// position.
        /// </summary>
        private void InitRoleUtilisateur()
        {
            pnlUser.Visible = !chkCompteCaissier.Checked;
            pbModeCaissier.Location = new Point(209, 29);
            pbModeCaissier.Visible = chkCompteCaissier.Checked;
        }
        /// <summary>
        /// Walks the control tree recursively and, for every CheckBox with a Tag, writes Checked as
        /// 1 or 0 into the utilisateurs column named by that Tag for the given user. Each statement
        /// runs at once and is appended to _STR_SQL for later forwarding.
        /// </summary>
        private void SaveConfigUtilisateurs(string username, Control CtrlOrg)
        {
            try
            {
                foreach (Control ctrl in CtrlOrg.Controls)
                {
                    // Recursion happens before the Tag and type checks, so children of tagged or
                    // non-checkbox containers are still visited.
                    if (ctrl.HasChildren) SaveConfigUtilisateurs(username, ctrl);
                    if (ctrl.Tag == null)
                        continue;
                    if (!(ctrl is CheckBox))
                        continue;
                    if (ctrl.Tag.ToString() == "str_user") ctrl.Tag = "str_user";
                    string strSQL = "UPDATE utilisateurs SET " + ctrl.Tag.ToString() + "= " + (((CheckBox)ctrl).Checked ? "1" : "0") + " WHERE UPPER (nom_user) = " + mySession.Cbdd.SqlText(username).ToUpper();
                    mySession.Cbdd.ExecuteNonQuery(strSQL);
                    _STR_SQL += strSQL + Environment.NewLine;
                }
            }
            catch (Exception ex)
            {
                // Each recursion level has its own catch, so an error stops only that level's loop
                // after showing a message.
                ctlMessageBox.ShowMessage("Erreur SaveConfigUtilisateurs : " + mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Resets the user editor to add mode and reloads the name list. The reset runs before the
        /// Enabled check, so a disabled panel ends up with an empty list.
        /// </summary>
        private void InitTabUtilisateurs()
        {
            pbModeCaissier.Location = new System.Drawing.Point(216, 17);
            cmbUserNames.Items.Clear();
            btAddUser.Image = global::ControleConfigWO.Properties.Resources.add3;
            btAddUser.Tag = "ADD";
            btPwdUtilisateur.Visible = false;
            gpDroitsUser.Visible = false;
            if (!pnlConfigUtilisateurs.Enabled) return;
            try
            {
                string strSQL = "SELECT nom_user FROM utilisateurs";
                DataRowCollection drc = mySession.Cbdd.GetDataRows(strSQL);
                cmbUserNames.Items.Clear();
                // A null result leaves the combo empty without a message.
                if (drc != null)
                {
                    foreach (DataRow row in drc)
                    {
                        cmbUserNames.Items.Add(row["nom_user"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur InitTabUtilisateurs : " + mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private bool CheckValueChangedUtilisateurs(string username, Control CtrlOrg)
        {
            return true;
        }

        /// <summary>
        /// Sets every tagged CheckBox from the matching column of the user's row, then switches the
        /// editor to edit mode: password button shown, add button turned into delete ("DEL"). The
        /// user must exist, since with no row dt.Rows[0] throws.
        /// </summary>
        private void DisplayConfigUtilisateurs(string username, Control CtrlOrg)
        {
            string strSQL = "SELECT * FROM utilisateurs WHERE nom_user LIKE " + mySession.Cbdd.SqlText(username);
            DataTable dt = mySession.Cbdd.GetDataTable(strSQL);
            foreach (Control ctrl in CtrlOrg.Controls)
            {
                // Each nested level runs its own query and also repeats the trailing mode switch
                // after its loop.
                if (ctrl.HasChildren) DisplayConfigUtilisateurs(username, ctrl);
                if (ctrl.Tag == null)
                    continue;
                if (!(ctrl is CheckBox))
                    continue;
                if (dt.Columns.Contains(ctrl.Tag.ToString()))
                {
                    // Bit columns render as "True" or "False", hence the lowercase string
                    // comparison; any other value, including DBNull, unchecks the box.
                    if (dt.Rows[0][ctrl.Tag.ToString()].ToString().ToLower() == "true")
                    {
                        ((CheckBox)ctrl).Checked = true;
                    }
                    else
                    {
                        ((CheckBox)ctrl).Checked = false;
                    }
                }
            }
            chkCompteNormal.Checked = !chkCompteCaissier.Checked;
            btPwdUtilisateur.Visible = true;
            btAddUser.Image = global::ControleConfigWO.Properties.Resources.delete2;
            btAddUser.Tag = "DEL";
            InitRoleUtilisateur();
        }
        #endregion

        #region TabFidel
        /// <summary>
        /// Opens the ticket editor on an RTF text and returns the result. The stored text uses "²"
        /// in place of ";", so it is converted before editing and back afterwards; e.g. "a²b" is
        /// edited as "a;b" and returned as "a²b".
        /// </summary>
        private string GetTicketsText(TypeTicket tpTicket, string Ticket)
        {
            // The value-changed timer stays off while the dialog is open and is switched back on
            // only when the dialog closes with Tag "OK"; after a cancel it stays disabled.
            tmrValueChanged.Enabled = false;
            RichTextBox rtb = new RichTextBox();
            rtb.Rtf = Ticket.Replace("²", ";");
            FrmTickets Frm = new FrmTickets(tpTicket);
            Frm.Rtf = rtb.Rtf;
            Frm.ShowDialog();
            if ((Frm.Tag != null) && (Frm.Tag.ToString() == "OK"))
            {
                rtb.Rtf = Frm.Rtf;
                tmrValueChanged.Enabled = true;
            }
            // The result comes from the RichTextBox's Rtf property, so even after a cancel it may
            // not be character-for-character the input.
            return rtb.Rtf.Replace(";", "²");
        }

        /// <summary>
        /// The passage list edits passage tickets and any other list edits cheque tickets; the text
        /// edited is the last sub-item of the first selected row, and nothing happens with no
        /// selection.
        /// </summary>
        private void SetTicketText(ListView lst)
        {
            TypeTicket tpTicket = (lst == lstPassageFid) ? TypeTicket.Passage : TypeTicket.Cheque;
            if (lst.SelectedItems.Count == 0)
                return;
            ListViewItem.ListViewSubItem lv = lst.SelectedItems[0].SubItems[lst.SelectedItems[0].SubItems.Count - 1];
            lv.Text = GetTicketsText(tpTicket, lv.Text);
        }

        /// <summary>
        /// Clears the loyalty tab, fills the type combo, loads every configuration row for the
        /// selected type (or all rows when the type is empty) through DisplayControls, then derives
        /// panel visibility from the loaded radio buttons and checkboxes.
        /// </summary>
        private void DisplayFidelite(string TypeFidel = "")
        {
            ClearControls(tabPageFid);
            InitCboTypeFidel(cboTypeFidelisation, TypeFidel);
            // When the combo has items its text wins over the argument, so the query uses the
            // combo's current selection.
            if (cboTypeFidelisation.Items.Count > 0) TypeFidel = cboTypeFidelisation.Text;
            string strSQL = "SELECT * FROM " + _conf_table_name + " ";
            if (TypeFidel != "")
                strSQL += "WHERE TypeFidel = " + mySession.Cbdd.SqlText(TypeFidel);
            DataRowCollection drc = mySession.Cbdd.GetDataRows(strSQL);
            if (drc == null)
            {
                ctlMessageBox.ShowMessage("Problème pour le paramétrage de la fidélisation '" + cboTypeFidelisation.Text + "'.", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (DataRow row in drc)
            {
                DisplayControls(row, tabPageFid);
            }
            DisplayAgeFid(TypeFidel);
            panelSansPalier.Visible = radSansPaliersDep.Checked;
            panelAvecPalier.Visible = radAvecPaliersDep.Checked;
            grpParrain.Visible = chkParrain.Checked;
            // Deleting is blocked when FidelisationUnique reports true.
            btDelTypeFidel.Enabled = !FidelisationUnique();
        }

        /// <summary>
        /// Loads the stored RTF privacy text into rtbCnil. When none is stored, the default text
        /// from Names.TexteCnil is written back as a delete plus insert sent in one batch, then
        /// converted to RTF.
        /// </summary>
        private void DisplayTexteCnil()
        {
            string Tex = "";
            string strSQL = "SELECT TexteRtf FROM " + _conf_table_name + " WHERE nom_param LIKE 'fidel_local_bon_cnil'";
            DataRow dr = mySession.Cbdd.GetDataRow(strSQL);
            if (dr != null)
                Tex = dr[0].ToString();
            if (Tex == "")
            {
                Tex = Names.TexteCnil;
                strSQL = "DELETE FROM parametres_communs WHERE nom_param = 'fidel_local_bon_cnil'";
                strSQL += "INSERT INTO parametres_communs (nom_param, str_param, poste, TypeFidel, TexteRtf) VALUES ('fidel_local_bon_cnil', NULL, 'ALL', NULL, " + mySession.Cbdd.SqlText(Names.TexteCnil) + ")";
                mySession.Cbdd.ExecuteNonQuery(strSQL);
                // Plain text becomes RTF by setting Text and Font and then reading Rtf, which then
                // holds the 14 pt Arial formatting.
                rtbCnil.Text = Tex;
                rtbCnil.Font = new System.Drawing.Font("Arial", 14);
                Tex = rtbCnil.Rtf;
            }
            rtbCnil.Rtf = Tex;
        }

        /// <summary>
        /// Shows the age condition of a loyalty type, if a perso_fidel_valeur_ row exists. Example:
        /// "18" gives "Age &gt;=18"; an empty value leaves the label visible but empty.
        /// </summary>
        private void DisplayAgeFid(string TypeFidel)
        {
            lblAgeFid.Visible = false;
            string strSQL = "SELECT str_param FROM " + _conf_table_name + " WHERE TypeFidel = " + mySession.Cbdd.SqlText(TypeFidel) + " AND nom_param LIKE 'perso_fidel_valeur_%'";
            DataRow dr = mySession.Cbdd.GetDataRow(strSQL);
            if (dr == null)
                return;
            lblAgeFid.Visible = true;
            lblAgeFid.Text = ((dr[0].ToString().Length > 0) ? "Age >=" : "") + dr[0].ToString();
        }

        /// <summary>
        /// Opens the new-type panel with an empty name and the save button disabled.
        /// </summary>
        private void AddTypeFidel()
        {
            btSaveNewTypeFidel.Enabled = false;
            pnlAddTypeFidel.Location = new System.Drawing.Point(450, 6);
            pnlAddTypeFidel.Visible = true;
            txtNewTypeFidel.Text = "";
            txtNewTypeFidel.Focus();
        }

        /// <summary>
        /// Creates a loyalty type by inserting its first configuration row, fidel_creation_pts =
        /// '0', for all posts. The forwarded batch is that insert followed by the text from
        /// WO.DeleteFidelGenerale(), joined with ";". The panel is hidden in finally, on success or
        /// failure.
        /// </summary>
        private void SaveNewTypeFidel()
        {
            try
            {
                string TypeFidel = txtNewTypeFidel.Text.Trim();
                string strSQL = "INSERT INTO " + _conf_table_name + " (nom_param, str_param, img_param, Poste, TypeFidel)";
                strSQL += " VALUES ('fidel_creation_pts', '0', NULL, 'ALL', " + mySession.Cbdd.SqlText(TypeFidel) + ")";
                mySession.Cbdd.ExecuteNonQuery(strSQL);
                _STR_SQL = strSQL;
                _STR_SQL += ";" + Environment.NewLine + WO.DeleteFidelGenerale();
                SendConfigToPeer(_STR_SQL, true);
                // Redisplays with the new type so it becomes the selected one.
                DisplayFidelite(TypeFidel);
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur à la création : " + mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                pnlAddTypeFidel.Visible = false;
            }
        }

        /// <summary>
        /// Deletes the selected loyalty type after confirmation. Its configuration rows are
        /// removed, its clients are moved to the general type and flagged for sync, and the client
        /// columns tied to it are dropped. Every statement is collected in _STR_SQL and forwarded
        /// once at the end; an exception part-way leaves earlier local changes in place and
        /// forwards nothing.
        /// </summary>
        private void DeleteTypeFidel()
        {
            try
            {
                _STR_SQL = "";
                string Msg = "ATTENTION ! " + Environment.NewLine + Environment.NewLine + "La suppression de ce type de fidélisation entrainera la réinitialisation des client qui lui sont affectés !";
                Msg += Environment.NewLine + "Etes-vous sur de vouloir la supprimer ?";
                if (ctlMessageBox.ShowMessage(Msg, "ATTENTION", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                string strSQL = "DELETE FROM " + _conf_table_name + " WHERE TypeFidel = " + mySession.Cbdd.SqlText(cboTypeFidelisation.Text);
                mySession.Cbdd.ExecuteNonQuery(strSQL);
                _STR_SQL += strSQL + Environment.NewLine;
                strSQL = "UPDATE [" + _client_table_name + "] SET need_sync_cli = 1, TypeFidel_cli = " + mySession.Cbdd.SqlText(Names.TYPE_FIDELISATION_GENERAL) + " WHERE TypeFidel_cli = " + mySession.Cbdd.SqlText(cboTypeFidelisation.Text);
                mySession.Cbdd.ExecuteNonQuery(strSQL);
                _STR_SQL += strSQL + Environment.NewLine;
                // Only the column list of this result is used, to find the per-type columns.
                DataTable dt = mySession.Cbdd.GetDataTableEnvenEmpty("SELECT TOP 1 * FROM [" + _client_table_name + "]");
                foreach (DataColumn dc in dt.Columns)
                {
                    // Per-type columns are recognised by the prefix "fidel_" plus the type name's
                    // GetHashCode with "-" turned into "_"; e.g. a hash of -12345 gives the prefix
                    // "fidel__12345". The columns must have been named with the same hash for them
                    // to match.
                    if (!dc.ColumnName.StartsWith("fidel_" + cboTypeFidelisation.Text.GetHashCode().ToString().Replace("-", "_")))
                        continue;
                    strSQL = "ALTER TABLE clients DROP COLUMN " + dc.ColumnName;
                    _STR_SQL += strSQL + Environment.NewLine;
                    mySession.Cbdd.ExecuteNonQuery(strSQL);
                }
                SendConfigToPeer(_STR_SQL, true);
                DisplayFidelite();
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur à la suppression : " + mySession.Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
    }
}
