/*
 * Records a loyalty visit, a spend or both for one client. The constructor stores the client and
 * user and copies the client's data row into the static infosOrigines, which the display,
 * client-sheet and closing code read later. On Load, InitLoad may close the form at once: for a
 * devalidated client, or after recording a visit-only client with Fideliser(0). Otherwise it fills
 * tagged controls from the row, starts the auto-close timer, and Load picks one of two layouts.
 * The amount comes from the text box or the on-screen keypad, and a successful _fid.Fideliser call
 * tags both forms and closes this one.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;

namespace telroNor
{
    public partial class FrmFideliser : Form
    {
        /// <summary>
        /// Static, so every instance shares it and each new form overwrites it with its own
        /// client's row.
        /// </summary>
        static DataRow infosOrigines;
        private User _user = null;
        private Client _client = null;
        private bool clientDevalide = false;
        private Fidelite _fid = null;
        private Control _active_control;
        private csConfiguration _conf = new csConfiguration();
        private Form _formOrg = null;
        private Error _error = new Error("Errors");
        /// <summary>
        /// Auto-close delay in seconds, filled by SetDelayTimer from the "auto_close_fidel"
        /// setting.
        /// </summary>
        private int _tmpDelai = 0;


        public FrmFideliser(Client client, User user, Form frmOrg = null)
        {
            InitializeComponent();
            _user = user;
            _client = client;
            _formOrg = frmOrg;
            // The client must be non-null here because its row is read straight away.
            infosOrigines = _client.RowCli;
        }

        private void InitLoad()
        {
            lblNom.Text = "";

            controleClavierAlpha1.Visible = _conf.IsTactile;

            _fid = _client.Fidelite;
            _fid.User = _user;
            // A throwaway Form stands in when no caller form is given, so the later writes to
            // _formOrg.Tag need no null check.
            _formOrg = _formOrg == null ? new Form() : _formOrg;
            _formOrg.Tag = Names.TagWindow.FromFidelTools;

            // Load checks clientDevalide right after InitLoad and stops, so none of the layout
            // code runs for a form that is closing.
            if (_client.Devalidated)
            {
                MessageBox.Show("Ce client est dévalidé !", "Attention");
                clientDevalide = true;
                this.Close();
                return;
            }

            // On personnalise la barre de titre de la fenetre
            panelTest.BackColor = WO.mColor;

            // A visit-only client needs no amount: the visit is recorded with 0 and the form
            // closes. Load tests the same condition and returns.
            if (_fid.IsPassage && !_fid.IsDepense)
            {
                _fid.Fideliser(0);
                Tag = Names.RecordState.Quit;
                this.Close();
            }
            else
            {
                AfficherMiniInfosClient();
                SetDelayTimer();
                _active_control = txtMontantDep;
                controleMedias1.InitControle(_client.Code.ToString(), TypeHis.Tous);
                // Saisie ouverte
                txtMontantDep.Focus();
            }


        }

        private void SetDelayTimer()
        {
            // The setting defaults to "30", which gives Interval = 30 * 1000 = 30000 ms. A value
            // of 0 or an unparsable one turns the timer off. Key-up and media clicks call this
            // again to re-arm the countdown.
            if (int.TryParse(new AppConfiguration(false).GetAppSettings("auto_close_fidel", "30").ToString(), out _tmpDelai) && _tmpDelai != 0)
            {
                tmrAutoClose.Interval = _tmpDelai * 1000;
                tmrAutoClose.Enabled = true;
                tmrAutoClose.Start();
            }
            else tmrAutoClose.Enabled = false;

        }

        /// <summary>
        /// Spend-only layout: the entry panel and the visit totals are hidden, and the photo and
        /// client summary move below the docked title bar.
        /// </summary>
        private void InitWindowDepense()
        {
            pnlEntree.Visible = false;

            grpPassageTotaux.Visible = false;
            panelTest.Dock = DockStyle.Top;
            lblTitre.Dock = DockStyle.Fill;

            pictureBox1.Location = new Point(5, 74);
            pictureBox1.Size = new Size(131, 119);
            panelResumeClient.Location = new Point(142, 74);
            panelResumeClient.Size = new Size(590, 119);

            if (!_conf.IsTactile)
            {
                this.Size = new Size(746, 461);
                pnlSaisie.Top = 200;
                grpMontant.Top = grpDepenseTotaux.Top + grpDepenseTotaux.Height + 5;

                Fenetres.CentrerControlSurParent(pnlSaisie, Fenetres.CentrerControl.Horizontal);
                Fenetres.CentrerControlSurParent(grpDepenseTotaux, Fenetres.CentrerControl.Horizontal);
                Fenetres.CentrerControlSurParent(grpMontant, Fenetres.CentrerControl.Horizontal);
            }
            else
            {
                // Touch layout places the keypad to the right of the input panel and derives the
                // form width from it. For example, pnlSaisie.Left 8 plus width 269+2 puts the
                // keypad at 281, the form width becomes 281+443+8 = 732, and the summary width
                // becomes 732-142-16 = 574.
                this.Size = new Size(1048, 590);
                pnlSaisie.Left = 8;
                pnlSaisie.Width = grpDepenseTotaux.Width + 2;
                grpDepenseTotaux.Left = 1;
                grpMontant.Left = 1;
                controleClavierAlpha1.Left = (pnlSaisie.Left + pnlSaisie.Width) + 2;
                Width = (controleClavierAlpha1.Left + controleClavierAlpha1.Width) + 8;

                panelResumeClient.Width = Width - panelResumeClient.Left - 16;
            }
        }

        /// <summary>
        /// Visit-and-spend layout for non-touch screens only. The touch layout keeps the designer
        /// positions.
        /// </summary>
        private void InitWindowPassageDepense()
        {
            this.Size = new Size(752, 514);
            panelTest.Dock = DockStyle.Top;
            lblTitre.Dock = DockStyle.Fill;

            pictureBox1.Location = new Point(7, 77);
            pictureBox1.Size = new Size(165, 119);
            panelResumeClient.Location = new Point(178, 77);
            panelResumeClient.Size = new Size(559, 119);
            pnlSaisie.Location = new Point(178, 200 + 2);
        }

        private void FrmFideliser_Load(object sender, EventArgs e)
        {
            InitLoad();
            if (clientDevalide || (_fid.IsPassage && !_fid.IsDepense)) return;


            if (_conf.IsTactile)
            {
                this.Width = 1048;
            }
            else
            {
                this.Width = 650;
            }



            // Only IsLocalAndPassage clients keep the entry panel and the last-entry display.
            if (!_fid.IsLocalAndPassage)
                InitWindowDepense();
            else
            {
                if (!_conf.IsTactile)
                    InitWindowPassageDepense();
                // Affichage de la dernière entrée
                DateTime crDate = _client.GetLastEntree;
                // A year of 1900 marks a client who has never had an entry.
                if (crDate.Year == 1900)
                    lblLastEntree.Text = "JAMAIS";
                else
                {
                    TimeSpan diff = DateTime.Now.Subtract(crDate);

                    // More than 24 hours shows days, under one hour shows minutes, and otherwise
                    // hours. For example, 30 hours gives TotalDays 1.25, shown as "1 jours".
                    if (diff.TotalHours > 24)
                        lblLastEntree.Text = diff.TotalDays.ToString("0") + " jours";
                    else if (diff.TotalHours < 1)
                        lblLastEntree.Text = diff.TotalMinutes.ToString("0") + " minutes";
                    else
                        lblLastEntree.Text = diff.TotalHours.ToString("0") + " heures";
                }
            }

            Fenetres.CenterForm(this);

            // The client-sheet button is hidden when the caller tagged this form as opened from
            // the main menu.
            if (Common.StringFromObject(Tag) == Names.FormOrigin.FromMenuPrincipal.ToString()) btFicheClient.Visible = false;

            // The timer is paused while the modal missing-info alert is open, so it cannot close
            // the form behind the dialog. It restarts only if it was running before.
            bool isTimerEnabled = tmrAutoClose.Enabled;
            if (isTimerEnabled) tmrAutoClose.Stop();

            if (clientDevalide)
            {
                MessageBox.Show("Client dévalidé. Impossible de le fidéliser.");
            }
            else {
                if (BeltaRo.mySession.Conf.AfficherInfosManquantes)
                {
                    var alerte = new FrmAlerteInfosManquantes(_user, _client);
                    alerte.Tag = Tag;
                    alerte.ShowDialog();
                }

                if (isTimerEnabled) tmrAutoClose.Start();

                CheckAsBadge();

                txtMontantDep.Focus();
            } 
        }

        /// <summary>
        /// Offers to link a badge when the client's barcode is not valid. A "No" answer leaves the
        /// client unchanged.
        /// </summary>
        private void CheckAsBadge()
        {
            if (_client.CB.EstCodeBarreValide) return;

            if (MessageBox.Show("Ce client ne possède pas de badge ou celui-ci n'est pas valide." + System.Environment.NewLine + "Voulez-vous lui en associer un ?", "Attention",MessageBoxButtons.YesNo ,MessageBoxIcon.Question ) == DialogResult.No) return;

            Badge.AssocierBadge(_client);
        }

        /// <summary>
        /// Fills the direct children of one collection, without recursion, from infosOrigines. Each
        /// control's Tag holds one or more column names separated by ';'. Controls with an empty
        /// Tag, and columns that are missing or DBNull, are skipped.
        /// </summary>
        private void MettreAJourChampsDynaDansControlsColl(Control.ControlCollection ctrlColl)
        {
            foreach (Control ctrl in ctrlColl)
            {
                if (ctrl.Tag == null || ctrl.Tag.ToString().Length == 0) continue;

                // Si il y a plusieurs champs dans le tag, il faut tous les remplir
                string[] colChamps = ctrl.Tag.ToString().Split(';');

                // Labels are cleared first because several fields are appended to them, each
                // followed by a space when the Tag lists more than one.
                if (ctrl is Label) (ctrl as Label).Text = "";
                foreach (string nomChamp in colChamps)
                {
                    if (!infosOrigines.Table.Columns.Contains(nomChamp)) continue;
                    if (infosOrigines[nomChamp] == DBNull.Value) continue;

                    if (ctrl is Label)
                    {
                        // A value whose text equals 1900-01-01 is treated as no date and is not
                        // shown.
                        if (infosOrigines[nomChamp].ToString() != new DateTime(1900, 1, 1).ToString())
                        {
                            (ctrl as Label).Text += infosOrigines[nomChamp].ToString();
                            if (colChamps.Length > 1) (ctrl as Label).Text += " ";
                        }

                        if (nomChamp == AppSettings.ut_cli.naissance_cli.ToString())
                        {
                            DateTime dtTmp = new DateTime();
                            if (DateTime.TryParse((ctrl as Label).Text, out dtTmp))
                                (ctrl as Label).Text = dtTmp.ToLongDateString();
                        }

                        if (nomChamp == AppSettings.ut_cli.solde_cli.ToString())
                        {
                            string soldeTxt = (ctrl as Label).Text;

                            // Cuts the balance to two digits after the comma without rounding:
                            // "12,3456" has its comma at 2, and 7-2-1 = 4 > 2, so it becomes
                            // "12,34". Text with no comma is left alone.
                            if (soldeTxt.IndexOf(",") >= 0 && (soldeTxt.Length - soldeTxt.IndexOf(",") - 1) > 2)
                                (ctrl as Label).Text = soldeTxt.Substring(0, soldeTxt.IndexOf(",") + 3);
                        }
                    }
                    else if (ctrl is PictureBox)
                    {
                        // Bytes that fail to decode leave the picture box unchanged.
                        using (MemoryStream ms = new MemoryStream((byte[])infosOrigines[nomChamp]))
                        {
                            try
                            {
                                // The decoded image is copied into a new Bitmap so it stays usable
                                // after the MemoryStream is disposed. Image.FromStream needs its
                                // stream to stay open.
                                Bitmap tmpBmp = new Bitmap(Image.FromStream(ms));
                                (ctrl as PictureBox).Image = tmpBmp;
                            }
                            catch { }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Each container is passed separately because the fill routine does not recurse. The photo
        /// box is a direct child of the form, so it is loaded on its own.
        /// </summary>
        private void AfficherMiniInfosClient()
        {
            try
            {
                MettreAJourChampsDynaDansControlsColl(panelResumeClient.Controls);
                MettreAJourChampsDynaDansControlsColl(grpDepenseTotaux.Controls);
                MettreAJourChampsDynaDansControlsColl(grpPassageTotaux.Controls);

                // A DBNull or missing photo makes the cast throw. The outer catch absorbs that,
                // and the labels already filled stay as they are.
                using (MemoryStream ms = new MemoryStream((byte[])infosOrigines[AppSettings.ut_cli.photo_cli.ToString()]))
                {
                    try
                    {
                        Bitmap tmpBmp = new Bitmap(Image.FromStream(ms));
                        pictureBox1.Image = tmpBmp;
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Shared by the validate button and the keypad's move key. The timer is stopped while the
        /// amount is processed.
        /// </summary>
        private void ValideDepense()
        {
            tmrAutoClose.Stop();
            float montantCA = 0f;
            // Only a parsable amount above zero is recorded. Anything else clears the box and
            // restarts the timer.
            if (float.TryParse(txtMontantDep.Text, out montantCA) && montantCA > 0)
            {
                // The form is hidden during Fideliser and shown again if the call returns false,
                // with focus back on the amount.
                this.Hide();
                if (_fid.Fideliser(montantCA))
                {
                    // On success the caller form is tagged FromClick and this form Quit before
                    // closing.
                    _formOrg.Tag = Names.TagWindow.FromClick;
                    Tag = Names.RecordState.Quit;
                    this.Close();
                    return;
                }

                Show();
                txtMontantDep.Focus();
            }
            else txtMontantDep.Text = "";

            tmrAutoClose.Start();
        }

        private void FrmFideliser_Paint(object sender, PaintEventArgs e)
        {
            // Paints a vertical gradient from WO.mColor to white over the top 230 px, across the
            // current form width.
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, 230);
            Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, WO.mColor, Color.White, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brush, rect);

        }

        private void FrmFideliser_Resize(object sender, EventArgs e)
        {
            // Forces a repaint so the gradient follows the new width.
            this.Invalidate();
        }

        private void panelResumeClient_Paint(object sender, PaintEventArgs e)
        {
            // Horizontal gradient over the leftmost 350 px of the summary panel.
            Rectangle rect = new Rectangle(0, 0, 350, this.Height - 1);
            Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, WO.mColor, Color.White, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            e.Graphics.FillRectangle(brush, rect);
        }

        private void btFicheClient_Click(object sender, EventArgs e)
        {
            // The client sheet opens only when the row has an id_cli value that parses as an
            // integer. The timer is paused while that modal form is open.
            if (infosOrigines.Table.Columns.Contains(AppSettings.ut_cli.id_cli.ToString()) && infosOrigines[AppSettings.ut_cli.id_cli.ToString()] != null)
            {
                int testIdCli = -1;
                if (int.TryParse(infosOrigines[AppSettings.ut_cli.id_cli.ToString()].ToString(), out testIdCli))
                {
                    bool isTimerEnabled = tmrAutoClose.Enabled;
                    if (isTimerEnabled) tmrAutoClose.Stop();

                    FrmNouveauClient fenNouveauClient = new FrmNouveauClient(_client, false, _user);
                    fenNouveauClient.Tag = Names.FormOrigin.FromFidelTools;
                    fenNouveauClient.ShowDialog();

                    if (isTimerEnabled) tmrAutoClose.Start();
                    txtMontantDep.Focus();
                    
                    
                }
            }
        }

        /// <summary>
        /// Closes the form without recording anything, and ignores any exception from Close.
        /// </summary>
        private void tmrAutoClose_Tick(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch { }
        }

        private void txtMontantDep_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.Refresh();

                // Only the Enter key triggers recording. Every other key falls through to
                // SetDelayTimer.
                if (txtMontantDep.Text == "") return;

                CodeBarre cbTMp = new CodeBarre(txtMontantDep.Text);
                // Text that reads as a valid barcode, such as a scanned badge, is not taken as an
                // amount.
                if (cbTMp.EstCodeBarreValide) return;

                float montantCA = 0f;
                if (float.TryParse(txtMontantDep.Text, out montantCA) && montantCA > 0)
                {
                    // Amounts of 9999 or more need confirmation. For example, 12000 asks first,
                    // and "No" clears the box.
                    if (montantCA >= (9999F))
                    {
                        if (MessageBox.Show("Etes-vous sur de vouloir entrer le montant " + montantCA.ToString("0.00") + " ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            txtMontantDep.Text = "";
                            txtMontantDep.Focus();
                            return;
                        }
                    }

                    if (_fid.Fideliser(montantCA))
                    {
                        _formOrg.Tag = Names.TagWindow.FromClick;
                        Tag = Names.RecordState.Quit;
                        this.Close();
                        return;
                    }
                    else
                    {

                        txtMontantDep.Focus();
                    }


                }
                else txtMontantDep.Text = "";
            }

            // Reached after any non-Enter key, an invalid amount or a failed Fideliser call. Early
            // returns leave the timer as it was.
            SetDelayTimer();

        }

        private void txtMontantDep_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Allows only digits, comma, period and backspace (8).
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ',' && e.KeyChar != '.') && e.KeyChar != 08)
                e.Handled = true;
            else if (e.KeyChar == '.') // Traitement du point pour le remplacer par la virgule
            {
                e.Handled = true;
                // The period is swallowed and a comma is sent in its place. The comma comes back
                // through this handler and is accepted.
                SendKeys.Send(",");
            }

        }

        private void txtMontantDep_Enter(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                (sender as TextBox).BackColor = Color.Aqua;
                // Seeds the keypad with the current text, so its edits start from what is already
                // typed.
                controleClavierAlpha1.Value = (sender as TextBox).Text;
            }
        }

        private void txtMontantDep_Leave(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                (sender as TextBox).BackColor = Color.White;
            }
        }

        private void btnValidDepense_Click(object sender, EventArgs e)
        {
            ValideDepense();
        }

        private void txtDebitCarte_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Same digit and comma filter as txtMontantDep_KeyPress.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ',' && e.KeyChar != '.') && e.KeyChar != 08)
                e.Handled = true;
            else if (e.KeyChar == '.') // Traitement du point pour le remplacer par la virgule
            {
                e.Handled = true;
                SendKeys.Send(",");
            }
        }

        private void FrmFideliser_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_client.Devalidated)
                return;

            // TestIdCli nous permet de tester si l'id client existe dans la table
            int testIdCli = -1;
            if (infosOrigines["id_cli"] != null)
            {
                int.TryParse(infosOrigines["id_cli"].ToString(), out testIdCli);
            }
            else
            {
                testIdCli = -1;
            }
        }

        /// <summary>
        /// Records a visit with no amount. The form is hidden during the call and closed whether or
        /// not it succeeds, and only success tags both forms.
        /// </summary>
        private void btEntree_Click(object sender, EventArgs e)
        {
            this.Hide();
            if (_fid.Fideliser(0f))
            {
                _formOrg.Tag = Names.TagWindow.FromClick;
                Tag = Names.RecordState.Quit;
                this.Close();
            }

            Close();
        }

        private void controleClavierAlpha1_BoutonKey_Click(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
        {
            // _active_control is set once in InitLoad, to the amount box.
            if (!(_active_control is TextBox)) return;

            TextBox currCtrl = _active_control as TextBox;
            // The keypad sends the whole text and selection, so the box's content is replaced
            // rather than appended to.
            currCtrl.Text = e.Text;
            currCtrl.SelectionStart = e.SelStart;
            currCtrl.SelectionLength = e.SelEnd;
            currCtrl.Focus();
        }

        private void controleClavierAlpha1_BoutonKey_Move(object sender, ControleClavierAlpha.ControlClavierEventArgs e)
        {
            if (_active_control == txtMontantDep)
            {
                // Leaving the amount box through the keypad validates the spend first, which may
                // close the form.
                ValideDepense();
            }

            bool isMoveToNext = e.KeyMotion == ControleClavierAlpha.KeyMotion.Add ? true : false;
            // Add moves forward and any other motion moves back, through tab stops in nested
            // containers, wrapping at the ends.
            SelectNextControl(_active_control, isMoveToNext, true, true, true);


        }

        private void ctl5_Click(object sender, EventArgs e)
        {
            // Closes without recording anything.
            Close();
        }

        private void controleMedias1_Media_Click(object sender, ControleMedias.ControlMediaEventArgs e)
        {
            // Viewing media counts as activity and re-arms the auto-close countdown.
            SetDelayTimer();
        }
        
        
    }
}
