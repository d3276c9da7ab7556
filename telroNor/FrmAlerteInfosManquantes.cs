/*
 * Load hides the client-card button when Tag names the client form as origin, then calls
 * ShowInfos, which reloads the shared _client and adds one message per failed check: birthday this
 * month, incomplete postal address, flagged address, mobile or mail, and empty mail or mobile. The
 * client-card button opens the card modally and reruns ShowInfos afterwards, so the list follows
 * edits made there, while OK only closes. Each paint fills a left strip with a gradient from
 * WO.mColor to white and draws a one-pixel border, and every resize forces a repaint.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using FidelTools;
using BeltaRo;
using Image = System.Drawing.Image;
using Rectangle = System.Drawing.Rectangle;

#endregion

namespace telroNor
{
    /// <summary>
    /// Popup listing gaps in a loyalty customer's record; it closes itself once no alert is left.
    /// </summary>
    public class FrmAlerteInfosManquantes : Form
    {
        private readonly User _user;
        private readonly Client _client;
        /// <summary>
        /// Holds the client row read by the last ShowInfos call and is replaced on each call.
        /// </summary>
        private DataRow dtInfos;
        private Button btnValideDebitCarte;
        private PictureBox pictureBox1;
        private ListBox lstAlertes;
        private Button btnVoirClient;

        private void ShowInfos()
        {
            // ShowInfos runs again after the client card closes, so old alerts are cleared first.
            lstAlertes.Items.Clear();

            // The client is reloaded here so that edits made in the client card are picked up.
            _client.InitClient();
            dtInfos = _client.RowCli;

            if (dtInfos.Table.Columns.Contains("naissance_cli"))
            {
                if (dtInfos["naissance_cli"] != null)
                {
                    DateTime dt;
                    // A DBNull value gives an empty string, which fails TryParse, so a missing
                    // birth date raises no alert.
                    if (DateTime.TryParse(dtInfos["naissance_cli"].ToString(), out dt))
                    {
                        // A birth date of 1 January 1900 never raises a birthday alert.
                        if (dt.Year != 1900 || dt.Month != 1 || dt.Day != 1)
                        {
                            // Only the month is compared: a client born on any day of March gets
                            // the alert on every day of March, before or after the birthday
                            // itself.
                            if (DateTime.Now.Month == dt.Month)
                            {
                                lstAlertes.Items.Add("Anniversaire ce mois-ci !");
                            }
                        }
                    }
                }
            }

            // The address counts as incomplete when both address lines are empty, or the postal
            // code is empty, or the city is empty; with adresse_cli empty but adresse_2_cli,
            // cp_cli and ville_cli filled, no alert is added.
            var adresseIncomplete = false;
            // These four columns are read without a column check, so the row must contain them.
            if (dtInfos["adresse_cli"] == null || dtInfos["adresse_cli"].ToString() == "")
            {
                if (dtInfos["adresse_2_cli"] == null || dtInfos["adresse_2_cli"].ToString() == "")
                    adresseIncomplete = true;
            }
            if (dtInfos["cp_cli"] == null || dtInfos["cp_cli"].ToString() == "")
            {
                adresseIncomplete = true;
            }
            if (dtInfos["ville_cli"] == null || dtInfos["ville_cli"].ToString() == "")
            {
                adresseIncomplete = true;
            }
            if (adresseIncomplete) lstAlertes.Items.Add("L'adresse postale est mal renseignée.");

            // Each flag is compared to the text "True", which is what a true boolean gives from
            // ToString; false or DBNull adds no alert.
            if (dtInfos.Table.Columns.Contains("npai_cli"))
                if (dtInfos["npai_cli"] != null)
                    if (dtInfos["npai_cli"].ToString() == "True")
                        lstAlertes.Items.Add("L'adresse postale semble incorrecte.");
            if (dtInfos.Table.Columns.Contains("gsm_invalide_cli"))
                if (dtInfos["gsm_invalide_cli"] != null)
                    if (dtInfos["gsm_invalide_cli"].ToString() == "True")
                        lstAlertes.Items.Add("Le numéro de portable semble incorrect");
            if (dtInfos.Table.Columns.Contains("mail_invalide_cli"))
                if (dtInfos["mail_invalide_cli"] != null)
                    if (dtInfos["mail_invalide_cli"].ToString() == "True")
                        lstAlertes.Items.Add("L'adresse Mail semble incorrecte.");
            // A DBNull value gives an empty string here, so it also counts as not filled in.
            if (dtInfos.Table.Columns.Contains("mail_cli"))
                if (dtInfos["mail_cli"] != null)
                    if (dtInfos["mail_cli"].ToString().Length == 0)
                        lstAlertes.Items.Add("L'adresse Mail n'est pas renseignée.");
            if (dtInfos.Table.Columns.Contains("gsm_cli"))
                if (dtInfos["gsm_cli"] != null)
                    if (dtInfos["gsm_cli"].ToString().Length == 0)
                        lstAlertes.Items.Add("Le numéro de portable n'est pas renseigné.");
            // Runs from Load as well, so the popup can close before it is ever seen.
            if (lstAlertes.Items.Count == 0)
                Close();
        }

        private IContainer components = null;

        /// <summary>
        /// Only the references are kept here; nothing is read from the client until Load runs
        /// ShowInfos.
        /// </summary>
        public FrmAlerteInfosManquantes(User user, Client client)
        {
            InitializeComponent();
            _user = user;
            _client = client;
        }
        private void FrmAlerteInfosManquantes_Paint(object sender, PaintEventArgs e)
        {
            // Width - 1 and Height - 1 keep the border drawn below on the last visible pixel row
            // and column.
            var full = new Rectangle(0, 0, Width - 1, Height - 1);
            // The gradient spans the full width, but only the left 140 px are filled. At a width
            // of 559, the strip shows about a quarter of the ramp toward white.
            var topLeft = new Rectangle(0, 0, 140, Height - 1);

            Brush brush = new LinearGradientBrush(full, WO.mColor, Color.White, LinearGradientMode.Horizontal);
            e.Graphics.FillRectangle(brush, topLeft);
            e.Graphics.DrawRectangle(new Pen(Brushes.Black), full);
        }
        private void FrmAlerteInfosManquantes_Resize(object sender, EventArgs e)
        {
            // The gradient depends on Width, so the form is repainted on every resize.
            Invalidate();
        }
        private void btnValideDebitCarte_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// The card gets a new Client built from _client.Code, so its edits reach _client only when
        /// ShowInfos calls InitClient again.
        /// </summary>
        private void DisplayFicheClient()
        {
            var frmClient = new frmClientCaisse();
            var cli = new Client(_client.Code, true);
            frmClient.InitLoad(null);
            frmClient.InitRecord(cli);
            frmClient.ShowDialog();
        }
        private void btnVoirClient_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks, so the alerts are rebuilt only after the card is closed.
            DisplayFicheClient();
            ShowInfos();
        }

        private void FrmAlerteInfosManquantes_Load(object sender, EventArgs e)
        {
            // When Tag holds the name of FormOrigin.Client the button is hidden; any other Tag
            // value leaves it visible.
            if (Common.StringFromObject(Tag) == Names.FormOrigin.Client.ToString())
                btnVoirClient.Visible = false;

            ShowInfos();
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so in practice only the base disposal
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnValideDebitCarte = new System.Windows.Forms.Button();
            this.lstAlertes = new System.Windows.Forms.ListBox();
            this.btnVoirClient = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnValideDebitCarte
            // 
            this.btnValideDebitCarte.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValideDebitCarte.ForeColor = System.Drawing.Color.ForestGreen;
            this.btnValideDebitCarte.Image = global::FidelTools.Properties.Resources.dialog_ok;
            this.btnValideDebitCarte.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnValideDebitCarte.Location = new System.Drawing.Point(424, 159);
            this.btnValideDebitCarte.Name = "btnValideDebitCarte";
            this.btnValideDebitCarte.Size = new System.Drawing.Size(119, 54);
            this.btnValideDebitCarte.TabIndex = 5;
            this.btnValideDebitCarte.Text = "OK";
            this.btnValideDebitCarte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnValideDebitCarte.UseVisualStyleBackColor = true;
            this.btnValideDebitCarte.Click += new System.EventHandler(this.btnValideDebitCarte_Click);
            // 
            // lstAlertes
            // 
            this.lstAlertes.BackColor = System.Drawing.Color.White;
            this.lstAlertes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstAlertes.Font = new System.Drawing.Font("Palatino Linotype", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstAlertes.ForeColor = System.Drawing.Color.DarkRed;
            this.lstAlertes.FormattingEnabled = true;
            this.lstAlertes.ItemHeight = 21;
            this.lstAlertes.Location = new System.Drawing.Point(155, 12);
            this.lstAlertes.Name = "lstAlertes";
            this.lstAlertes.Size = new System.Drawing.Size(388, 126);
            this.lstAlertes.TabIndex = 8;
            // 
            // btnVoirClient
            // 
            this.btnVoirClient.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVoirClient.Image = global::FidelTools.Properties.Resources.im_msn;
            this.btnVoirClient.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVoirClient.Location = new System.Drawing.Point(12, 154);
            this.btnVoirClient.Name = "btnVoirClient";
            this.btnVoirClient.Size = new System.Drawing.Size(125, 54);
            this.btnVoirClient.TabIndex = 16;
            this.btnVoirClient.Text = "Fiche client";
            this.btnVoirClient.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVoirClient.UseVisualStyleBackColor = true;
            this.btnVoirClient.Click += new System.EventHandler(this.btnVoirClient_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::FidelTools.Properties.Resources.id_card_warning;
            this.pictureBox1.Location = new System.Drawing.Point(12, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(137, 137);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // FrmAlerteInfosManquantes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(559, 230);
            this.Controls.Add(this.btnVoirClient);
            this.Controls.Add(this.lstAlertes);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnValideDebitCarte);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmAlerteInfosManquantes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmAlerteInfosManquantes";
            this.Load += new System.EventHandler(this.FrmAlerteInfosManquantes_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmAlerteInfosManquantes_Paint);
            this.Resize += new System.EventHandler(this.FrmAlerteInfosManquantes_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
